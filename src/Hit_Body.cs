/*
 * Three static flags; setting any makes the level record its seconds left.
 */
using UnityEngine;

public class Hit_Body : MonoBehaviour {
	
	public static bool showNextWave;
	public static bool showFinalWave;
	public static bool showGameEnd;
}
