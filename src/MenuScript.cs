/*
 * Menu screen that shows the stored high score. It clears GameMaster state and loads Level1 when
 * the A key is pressed or when a single touch begins on this object's 2D collider. The plugin
 * calls run in Awake and then Start.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

	public GUIStyle scoreAndroidStyle;
	
	public GUIStyle scorePCStyle;
	
	public string appid;

	private int i = 0;
	
	void Awake(){
		GPGSUnityPlugin.StartPlay(true);
	}
	public void Start() {
		scoreAndroidStyle.fontSize = Screen.height/25;
		scorePCStyle.fontSize = Screen.height/25;
		GPGSUnityPlugin.StartConnections();
	}
	
	public void OnGUI() {
		
		string text = "High-Score: " + PlayerPrefs.GetInt("score");
		GUI.Label (new Rect( Screen.width / 2.4f, CameraInit.currentY+10, 200, 200),  text, ( (Application.platform == RuntimePlatform.Android) ? scoreAndroidStyle : scorePCStyle ));


		
		
	}
	
	void Reset() {
		GameMaster.Reset();
		Application.LoadLevel("Level1");
	}

	void Update() {
		if (Input.GetKeyDown (KeyCode.A))
        	{
              	Reset();
        	}
		if (Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{

				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
	            Vector2 touchPos = new Vector2(wp.x, wp.y);

				// The touch is converted to world space and compared with a collider found at that
				// point, so touches that land off this object do nothing.
				if(collider2D == Physics2D.OverlapPoint(touchPos))
				{
					Reset();
				}
			}
		}		
	}
	
	
}
