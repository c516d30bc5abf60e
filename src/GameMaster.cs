/*
 * Holds the run's shared state in static fields: speed, duck speed, audio pitch, a fire count
 * spread over five slots, the score, and per-kind tallies spread over three slots. DoTheLoop adds
 * points, records them scaled in coin, monster or monsterlittle, and sets speedUp when the score
 * crosses a multiple of 750; Update applies one raise per flag. speedUpForRun saves speed, duck
 * speed and pitch before boosting them, and resetSpeedUp restores them. Start assigns audioSource,
 * so the static speed methods depend on Start having run.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour {


	public static bool SunGlasses = false;
	public static float speedDuck = 10f;
	public static float speed = 8.5f;
	public static float savedSpeedDuck = 0;
	public static float savedSpeed = 0; 
	public static float savedPitch = 0;
	public static int[] fire = new int[5];
	public static bool resetAudio = false;
	public static bool speedUp = false;
	public static bool speedUpForRune = false;
	public static int currentScore = 0;

	public static int[] coin = new int[3];
	public static int[] monster = new int[3];
	public static int[] monsterlittle = new int[3];
	public static bool soundOn;
	private bool soundOn2;
	
	/// <summary>
	/// Adds i*4 to one random slot. GetFire divides the total by 4, so AddFire(2) raises GetFire by
	/// 2.
	/// </summary>
	public static void AddFire(int i) {
		int j = Random.Range(0, 5);
		fire[j] = fire[j] + (i * 4);
	}
	
	/// <summary>
	/// Removes 4 from one random slot, so GetFire drops by 1. A single slot can go below zero, and
	/// only the total matters.
	/// </summary>
	public static void DecreaseFire() {
		int i = Random.Range(0, 5);
		fire[i] = fire[i] - 4;
	}
	
	public static int GetFire() {
		int returnVal = 0;
		foreach (int x in fire) {
			returnVal = returnVal + x;
		}
		// While only AddFire and DecreaseFire change fire, the total stays a multiple of 4, so
		// this division drops nothing.
		return returnVal / 4;
	}
	
	/// <summary>
	/// Calls must alternate with resetSpeedUp, because a second call would save the boosted 20 as
	/// the value to restore.
	/// </summary>
	public static void speedUpForRun() {
		speedUpForRune = true;
		savedSpeed = speed;
		savedSpeedDuck = speedDuck;
		savedPitch = audioSource.pitch;
		speed = 20;
		speedDuck = 20;
		audioSource.pitch = 1.8f;
	}
	
	public static void resetSpeedUp() {
		speedUpForRune = false;
		speed = savedSpeed;
		speedDuck = savedSpeedDuck;
		audioSource.pitch = savedPitch;
	}
	
	public static AudioSource audioSource;
	
	public GUIStyle scoreAndroidStyle;
	
	
	public GUIStyle scorePCStyle;

	// Use this for initialization
	public void Start () {
		scoreAndroidStyle.fontSize = Screen.height/25;
		scorePCStyle.fontSize = Screen.height/25;
		audioSource = GetComponent<AudioSource>();

		soundOn = GetSoundOn();
		// Starting soundOn2 as the opposite makes the first CheckSound see a change and play or
		// pause the source.
		soundOn2 = !soundOn;
		CheckSound();
		
	}
	
	/// <summary>
	/// Acts only when soundOn differs from the last applied value, so a change to the public static
	/// soundOn takes effect on the next Update.
	/// </summary>
	private void CheckSound() {
		if (soundOn != soundOn2) {
			if (!soundOn) {
				audioSource.Pause();
			} else {
				audioSource.Play();
			}
			soundOn2 = soundOn;
		}
	}
	
	// Update is called once per frame
	public void Update () {
		CheckSound();
		if (resetAudio) {
			audioSource.pitch = 1;
			resetAudio = false;
		}
		// During a boost, raises go into the saved values, so resetSpeedUp returns to the raised
		// speed. For example, a saved 8.5 becomes 10 and is restored as 10.
		if (speedUp) {
			if (speedUpForRune) {
				savedSpeed = savedSpeed + 1.5f;
				savedSpeedDuck = savedSpeedDuck + 1.5f;
				savedPitch = savedPitch + 0.05f;
			} else {
				speed = speed + 1.5f;
				speedDuck = speedDuck + 1.5f;
				audioSource.pitch = audioSource.pitch + 0.05f;
			}
			// Clearing the flag means each set gives exactly one raise of 1.5 and 0.05 pitch.
			speedUp = false;
		}
	}
	
	public bool trigger = true;
	
	public void OnGUI() {
		string text = "Fire: " + GetFire() + "  Score: " + currentScore;
		GUI.Label (new Rect( Screen.width / 2f, CameraInit.currentY+10, 200, 200),  text, (Application.platform == RuntimePlatform.Android) ? scoreAndroidStyle : scorePCStyle );
	}
	
	/// <summary>
	/// Pitch is not set here; resetAudio makes the next Update set it to 1. speedUpForRune and the
	/// saved values are left as they are.
	/// </summary>
	public static void Reset() {
		SunGlasses = false;
		fire = new int[5];
		currentScore = 0;
		speedDuck = 10f;
		speed = 8.5f;
		resetAudio = true;
		speedUp = false;
		coin = new int[3];
		monster = new int[3];
		monsterlittle = new int[3];
	}
	
	public static int sumOfArray(int[] i) {
		int ret = 0;
		foreach (int x in i) {
			ret = ret + x;
		}
		return ret;
	}
	
	public static bool GetSoundOn() {
		// GetInt returns 0 for a missing key, so sound is on until "sound" is stored as nonzero.
		return PlayerPrefs.GetInt("sound") == 0;
	}
	
	/// <summary>
	/// coin keeps 3×i for 10 or 100, monster keeps 5×i for 50, and monsterlittle keeps 7×i for 80
	/// or 150. Other values only change the score.
	/// </summary>
	public static void DoTheLoop(int i) { 
		int randomThreeIndex = Random.Range(0, 3);
		if (i == 10 || i == 100) {
			coin[randomThreeIndex] = coin[randomThreeIndex] + (3 * i);
		}
		if (i == 50) {
			monster[randomThreeIndex] = monster[randomThreeIndex] + (5 * i);
		}
		if (i == 80 || i == 150) {
			monsterlittle[randomThreeIndex] = monsterlittle[randomThreeIndex] + (7 * i);
		}
		// A crossing shows as the remainder falling. For example, 700 plus 100 gives 800, whose
		// remainder of 50 is below 700, so speedUp is set. Crossings stop counting once the score
		// reaches 7000.
		int previousScore = currentScore % 750;
		currentScore = currentScore + i;
		int currentMod = currentScore % 750;
		if (currentMod < previousScore && currentScore < 7000) {
			speedUp = true;
		}
	}

}
