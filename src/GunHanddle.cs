using UnityEngine;

public class GunHanddle : MonoBehaviour {
	
	public float zoomFOV = 20f;
	private float normalFOV;
	private bool isZoomed;
	
	// the sniper scope: zooms the main camera in, and back out on the next call
	public void Zoom(){
		if(!isZoomed)
		{
			// Taken at zoom-in, so zooming out restores whatever the camera had.
			normalFOV = Camera.main.fieldOfView;
			Camera.main.fieldOfView = zoomFOV;
		}
		else
		{
			Camera.main.fieldOfView = normalFOV;
		}
		isZoomed = !isZoomed;
	}
}
