using UnityEngine;

/// <summary>
/// A click toggles the stored sound setting between 0 (on) and 1 (off) and updates the speaker
/// animation. It then pushes the new state into the static soundOn flags of GameMaster and the
/// audio scripts, which they poll.
/// </summary>
public class SpeakerScript : MonoBehaviour {


	private Animator animator;
	private int off;

	void OnMouseDown()
	{
			off = off == 0 ? 1 : 0;
			animator.SetInteger("soundOff", off);
			PlayerPrefs.SetInt("sound", off);
			bool soundOn = off == 0;
			GameMaster.soundOn = soundOn;
			ControlMaxl.soundOn = soundOn;
			IntroMusic.soundOn = soundOn;
			GameOverMusic.soundOn = soundOn;
			KillingBall.soundOn = soundOn;
	}
	
	// Use this for initialization
	void Start () 
	{
		animator = GetComponent<Animator> ();
		// A missing key reads as 0, so sound starts on.
		off = PlayerPrefs.GetInt ("sound");
		animator.SetInteger("soundOff", off);
	}

}
