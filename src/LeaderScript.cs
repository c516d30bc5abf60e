/*
 * When a single touch begins on this object's collider, it starts a GPGSUnityPlugin sign-in if not
 * signed in and shows the leaderboard. A signed-in state is stored in PlayerPrefs under "google".
 */
using UnityEngine;

public class LeaderScript : MonoBehaviour {
	
	void Update()
	{
		if (Input.touchCount == 1) 
		{
			if (Input.GetTouch (0).phase == TouchPhase.Began) 
			{
				Vector3 wp = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
				Vector2 touchPos = new Vector2 (wp.x, wp.y);
				if(collider2D == Physics2D.OverlapPoint(touchPos)) {
					if(!GPGSUnityPlugin.IsSignedIn()){
						GPGSUnityPlugin.BeginUserInitiatedSignIn();
						// response stores the sign-in state as text, read immediately after the
						// sign-in request.
						GPGSUnityPlugin.response = GPGSUnityPlugin.IsSignedIn().ToString();
					}
					GPGSUnityPlugin.ShowLeaderboard ("YOUR_LEADERBOARD_ID");
					if(GPGSUnityPlugin.IsSignedIn()){
						PlayerPrefs.SetInt("google", 1);
					}
				}
			}
		}
	}
}
