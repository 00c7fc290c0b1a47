// Plays the Unity engine's part for the game level. It builds the level's objects in
// code and runs their frames from the commands typed on standard input (see README).
using System;
using System.Linq;
using UnityEngine;

Level level = null;
string line;
while ((line = Console.ReadLine()) != null) {
	// At most three parts, so the value of a set command keeps its spaces.
	string[] word = line.Split(' ', 3);
	if (word[0] == "set") {
		if (int.TryParse(word[2], out int number)) PlayerPrefs.SetInt(word[1], number);
		else PlayerPrefs.SetString(word[1], word[2]);
		continue;
	}
	// Checked against the last frame's repaint, so before any frame every click is refused and no
	// frame runs.
	if (word[0] == "click" && !GUI.drawn.Contains(word[1])) {
		Console.WriteLine(word[1] + " is not drawn");
		continue;
	}
	// Built on the first frame command, so prefs set before it are read when the level starts.
	level ??= new Level();
	if (word[0] == "wait") level.Wait(float.Parse(word[1]));
	else if (word[0] == "click") level.Frame(click: word[1]);
	else if (word[0] == "key") level.Frame(key: Enum.Parse<KeyCode>(word[1]));
	else continue;
	Console.WriteLine(level);
	if (Application.levelToLoad >= 0) {
		Console.WriteLine("load level " + Application.levelToLoad);
		if (Application.levelToLoad != 1) break;	// the menu and the next level are not part of this project
		level = null;
	}
}

// The game level, as its scene would load it: blank placeholder art, styles named by their use.
public class Level {
	public GameObject[] waves = new GameObject[6];
	public GameObject sniper = new GameObject();
	private GameObject player = new GameObject();
	private bool started;
	
	public Level() {
		Application.loadedLevel = 1;
		Application.levelToLoad = -1;
		Camera.main = new GameObject().AddComponent<Camera>();
		player.AddComponent<GunHanddle>();
		GameGUI1 gui = player.AddComponent<GameGUI1>();
		for (int i = 0; i < 6; i++) {
			waves[i] = new GameObject();
			waves[i].SetActive(i == 0);
			typeof(GameGUI1).GetField("wavePoint" + (i + 1)).SetValue(gui, waves[i]);
		}
		gui.hideSniper = sniper;
		// Empty names hold places so each named style keeps its index in customStyles.
		gui.guiSkin = new GUISkin { customStyles = ",cash,,,,,,resume,restart,menu,,,,,fire,pause,time,,,,next".Split(',').Select(use => new GUIStyle { name = use }).ToArray() };
		gui.texScope = new GUIStyle { name = "scope" };
		foreach (string field in new[] { "timeBG", "cashBG", "pauseBG", "dialogBG", "GameOverBG", "missioncompleteBG" })
			typeof(GameGUI1).GetField(field).SetValue(gui, new Texture2D { name = field });
		player.SendMessage("Awake");
	}
	
	// One frame as the engine runs it: Update, then OnGUI for the input event (where a click lands)
	// and again for the repaint, which GUI.drawn keeps; then Time.time moves on by 0.1 s.
	public void Frame(string click = null, KeyCode key = KeyCode.None) {
		if (!started) player.SendMessage("Start");
		started = true;
		player.SendMessage("Update");
		GUI.click = click;
		Input.held = key;
		player.SendMessage("OnGUI");
		// Cleared so a button reacts only in the input pass, not again in the repaint.
		GUI.click = null;
		GUI.drawn.Clear();
		player.SendMessage("OnGUI");
		Input.held = KeyCode.None;
		// Rounded so ten frames make exactly one second; float sums of 0.1 drift.
		Time.time = MathF.Round(Time.time + 0.1f, 1);
	}
	
	public void Wait(float seconds) {
		// Wait(2.4f) runs 24 frames.
		for (int i = 0; i < Math.Round(seconds * 10); i++) Frame();
	}
	
	public override string ToString() {
		return Time.time.ToString("0.0") + "s | " + string.Join(", ", GUI.drawn) + " | wave " + (Array.FindIndex(waves, w => w.activeSelf) + 1)
			+ " | fov " + Camera.main.fieldOfView + " | sniper " + (sniper.activeSelf ? "shown" : "hidden")
			+ " | audio " + (AudioListener.pause ? "paused" : "on") + " | TotalScore " + PlayerPrefs.GetInt("TotalScore");
	}
}
