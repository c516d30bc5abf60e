using UnityEngine;

public class IntroMusic : MonoBehaviour {
	public static bool soundOn;
	private bool soundOn2;
	// Use this for initialization
	void Start () {
		soundOn = GameMaster.GetSoundOn();
		soundOn2 = !soundOn;
		CheckSound();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		CheckSound();
	}
	/// <summary>
	/// Polled every frame because SpeakerScript sets the static soundOn. Only a change pauses or
	/// plays.
	/// </summary>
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
