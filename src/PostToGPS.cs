/*
 * When a single touch begins on this object's collider, it signs in through GPGSUnityPlugin if
 * needed and submits a score built from the coin, monster and little-monster totals.
 */
using UnityEngine;

public class PostToGPS : MonoBehaviour {
	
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
						GPGSUnityPlugin.response = GPGSUnityPlugin.IsSignedIn().ToString();
					}
					
					int c = GameMaster.sumOfArray(GameMaster.coin);
					int m = GameMaster.sumOfArray(GameMaster.monster);
					int ml = GameMaster.sumOfArray(GameMaster.monsterlittle);
					
					// Integer division weights the totals: for example, coins 30, monsters 10 and
					// little monsters 14 give 10 + 2 + 2 = 14.
					int tScore = (c / 3) + (m / 5) + (ml / 7);
					GPGSUnityPlugin.SubmitScoreImmediate( "YOUR_LEADERBOARD_ID", tScore);
					
					// A signed-in state is stored in PlayerPrefs under "google".
					if(GPGSUnityPlugin.IsSignedIn()){
						PlayerPrefs.SetInt("google", 1);
					}
				}
			}
		}
	}
}
