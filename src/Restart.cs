/*
 * Game-over screen that counts the shown final score up to GameMaster.currentScore and reveals
 * main when it gets there. On its first OnGUI pass it saves a new high score. When the google pref
 * is 1 it hides post, and it submits the score and unlocks threshold achievements only if the
 * coin, monster and monsterlittle tallies, divided by their factors, add back up to the score.
 */
using UnityEngine;
using System.Collections;

public class Restart : MonoBehaviour{
	public float duration = 0.02f;
	public GameObject post;
	public GameObject main;
	private bool done;
	private int score;
	
	public GUIStyle scoreAndroidStyle;
	
	public GUIStyle scorePCStyle;

	public void Start () {
		scoreAndroidStyle.fontSize = Screen.height/25;
		scorePCStyle.fontSize = Screen.height/25;
		main.renderer.enabled = false;
		done = false;
		if (PlayerPrefs.GetInt("google") == 1) {
			post.renderer.enabled = false;
		}
		DoCountTo(GameMaster.currentScore);
	}
	
	public void OnGUI() {
		string text = "Final Score: " + score;
		GUI.Label (new Rect( CameraInit.currentX+150, CameraInit.currentY+20, 200, 200),  text, (Application.platform == RuntimePlatform.Android) ? scoreAndroidStyle : scorePCStyle );
		
		// done is set only at the end, so a tally mismatch returns early and this block runs again
		// on every OnGUI call.
		if (!done)
		{
			int highscore = PlayerPrefs.GetInt("score");
			if (GameMaster.currentScore > highscore) {
				PlayerPrefs.SetInt("score", GameMaster.currentScore);
			}
			if (PlayerPrefs.GetInt("google") == 1) {
				post.renderer.enabled = false;
				if (!GPGSUnityPlugin.IsSignedIn()) {
					GPGSUnityPlugin.BeginUserInitiatedSignIn();
					GPGSUnityPlugin.response = GPGSUnityPlugin.IsSignedIn().ToString();
				}
				int coinSum = GameMaster.sumOfArray(GameMaster.coin);
				int monsterSum = GameMaster.sumOfArray(GameMaster.monster);
				int monsterlittleSum = GameMaster.sumOfArray(GameMaster.monsterlittle);
				// For example, two 10-point coins give 60/3 = 20 and one 50 gives 250/5 = 50, for
				// 70 in total. That must equal currentScore for anything to be submitted.
				int sumScore = (coinSum / 3) + (monsterSum / 5) + (monsterlittleSum / 7);
				if (sumScore != GameMaster.currentScore) {
					return;
				}
				Debug.Log("EQUAL");
				GPGSUnityPlugin.SubmitScoreImmediate("YOUR_LEADERBOARD_ID", sumScore);
				// monsterSum / 5 is the points from 50-point values, so one such value meets this
				// threshold.
				if ((monsterSum / 5) >= 50) {
					GPGSUnityPlugin.UnlockAchievementImmediate("ACHIEVEMENT_ID_PLACEHOLDER_MONSTERS");
				} 
				if (sumScore >= 1000) {
					GPGSUnityPlugin.UnlockAchievementImmediate("ACHIEVEMENT_ID_PLACEHOLDER_1000");
				} 
				if (sumScore >= 2000) {
					GPGSUnityPlugin.UnlockAchievementImmediate("ACHIEVEMENT_ID_PLACEHOLDER_2000");
				} 
				if (sumScore >= 3000) {
					GPGSUnityPlugin.UnlockAchievementImmediate("ACHIEVEMENT_ID_PLACEHOLDER_3000");
				} 
				if (sumScore >= 5000) {
					GPGSUnityPlugin.UnlockAchievementImmediate("ACHIEVEMENT_ID_PLACEHOLDER_5000");
				} 
			}
			done = true;
		}
		
		
		
	}
	
	void DoCountTo(int target)
	{
		// Stopping first keeps a repeat call from leaving two coroutines writing score.
		StopCoroutine("CountTo");
		StartCoroutine("CountTo", target);
	}
	
	IEnumerator CountTo(int target)
	{
		int start = score;
		float timer = 0.0f;
		// Lerp with progress below 1, truncated to int, never reaches target, so score is set to
		// target after the loop. With duration at 0.02 s the loop usually lasts a frame or two.
		while(timer < duration)
		{
			float progress = timer / duration;
			score = (int)Mathf.Lerp(start, target, progress);
			yield return null;
			timer += Time.smoothDeltaTime;
		}
		score = target;
		// Start passes currentScore as target, so main is shown when the count finishes.
		if (score == GameMaster.currentScore) {
			main.renderer.enabled = true;
		}
	}	
	
	
	void Update() {
          if (Input.GetKeyDown (KeyCode.A))
        {
              Application.LoadLevel("Start");
        }
        }
	
}
