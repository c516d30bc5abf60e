/*
 * Letterboxes or pillarboxes the camera viewport to hold the aspectX:aspectY ratio, and runs a
 * zoom-out requested through the static doTheZoom flag. Start stores the base orthographic size
 * and bar offsets in static fields for other code. While doTheZoom is set, Update eases the size
 * toward 1.2 times normal until it passes 5.99. Eight seconds after the zoom began, canKill lets
 * it ease back until below 5.0001, rearming growInit.
 */
using UnityEngine;

public class CameraInit : MonoBehaviour
{
	public float aspectX;
	public float aspectY;
	
	public static float scaleheight=0;
	public static float currentY;  // public so we can get it from other places
	public static float currentX;
		
	public bool canKill = false;
	
	public bool growInit = true;
	
	public long zoomTimePassed;
	
	public static bool doTheZoom = false;
	
	private float timeToGrow;

	private float smooth = 5.0f;
	private float zoomfactor = 1.2f;
	private float zoom;
	private static float normal;
	
	private static Camera cameraT;
	
	void Start () {
		cameraT = camera;
		
		float targetAspect = this.aspectX / this.aspectY;
		float screenAspect = (float)Screen.width / (float)Screen.height;
		// Example: a 16:9 target on a 4:3 screen gives 1.333 / 1.778 = 0.75, so the viewport keeps
		// full width and 75% height.
		scaleheight = screenAspect / targetAspect;
		
		normal = camera.orthographicSize;
		zoom = normal * zoomfactor;
		// resize black stripes
		if (scaleheight < 1)
		{
			Rect rect = camera.rect;
			rect.width = 1;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1 - scaleheight)/2;
			currentY = rect.y * Screen.height;
			camera.rect = rect;
		}
		else
		{ // add pillar boxes
			float scalewidth = 1f/scaleheight;
			Rect rect = camera.rect;
			rect.width = scalewidth;
			rect.height = 1;
			rect.x = (1 - scalewidth)/2;
			rect.y = 0;
			currentX = rect.x * Screen.width;
			camera.rect = rect;
		}
	}
	
	public void Update() {
		// android, ios back button is mapped to escape in unity
		if (Input.GetKeyDown (KeyCode.Escape) && (Application.loadedLevelName.Equals("Start"))) {
			GPGSUnityPlugin.StopPlay();
			Application.Quit ();
			return;
		}
		
		if(doTheZoom) {
			if(growInit) {
				canKill = true;
				timeToGrow = Time.time;
				growInit = false;
			}
			// Lerp only approaches its target, so a threshold rather than equality ends the
			// growth.
			if(camera.orthographicSize < 5.99f) {
				camera.orthographicSize = Mathf.Lerp(camera.orthographicSize, zoom, Time.smoothDeltaTime * smooth);
			} else {
				doTheZoom = false;
			}
		} else if(canKill) {  // dont Kill before the mid
			if(Time.time > (timeToGrow + 8.0f)) {
				camera.orthographicSize = Mathf.Lerp(camera.orthographicSize, normal, Time.smoothDeltaTime * smooth);
			}
			if(camera.orthographicSize < 5.0001f) {  // because these numbers never really match..
				canKill = false;
				growInit = true;
			}
		}
	}
	
	/// <summary>
	/// Static so callers need no instance; does nothing until Start has stored the camera.
	/// </summary>
	public static void ResetOrtographic() {
		if(cameraT != null) {
			cameraT.orthographicSize = normal;
		}
	}
}
