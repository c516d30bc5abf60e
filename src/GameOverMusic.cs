/*
 * Pauses or resumes the game-over music whenever the static soundOn, set by SpeakerScript, differs
 * from the value last applied. Start forces the first apply.
 */
using UnityEngine;

public class GameOverMusic : MonoBehaviour {
	public static bool soundOn;
	private bool soundOn2;
	
	void Start () {
		soundOn = GameMaster.GetSoundOn();
		soundOn2 = !soundOn;
		CheckSound();
		
	}
	void Update () {
		CheckSound();
	}
	void CheckSound(){
		if(soundOn != soundOn2){
			if(!soundOn){
				audio.Pause();
			}else{
				audio.Play();
			}
			soundOn2 = soundOn;
		}
	}
}
