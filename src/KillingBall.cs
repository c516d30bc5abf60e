/*
 * A fireball that kills any duck, flame guy, enemy or poor devil it hits, scoring 100, 150, 50 or
 * 80 through GameMaster.DoTheLoop. Its volume follows the static soundOn flag that SpeakerScript
 * sets, checked every frame.
 */
using UnityEngine;

public class KillingBall : MonoBehaviour {
	public AudioClip dieSound;
	public static bool soundOn;
	private bool soundOn2;
	// Use this for initialization
	void Start () {
		soundOn = GameMaster.GetSoundOn();
		// Starting soundOn2 opposite to soundOn makes the first CheckSound apply the volume.
		soundOn2 = !soundOn;
		CheckSound();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		CheckSound();
	}
	void CheckSound(){
		if(soundOn != soundOn2){
			if(!soundOn){
				audio.volume = 0f;
			}else{
				audio.volume = 1f;
			}
			soundOn2 = soundOn;
		}
	}
	
	void OnCollisionEnter2D(Collision2D collision)
    {
        GameObject collObject = collision.gameObject;
		if (collObject.tag.Equals("duck") || collObject.tag.Equals("flameguy")) {
			int score = collObject.tag.Equals("duck") ? 100 : 150;
			killEnemys(collObject, score);
		} else if (collObject.tag.Equals("enemy") || collObject.tag.Equals("poorDevil")) {
			int score = collObject.tag.Equals("enemy") ? 50 : 80;
			killEnemys(collObject, score);
		}
    }
	
	void killEnemys(GameObject collObject, int score){
		audio.PlayOneShot (dieSound);
		GameMaster.DoTheLoop(score);
		// The dying message stops the target's own movement script before it is knocked away and
		// destroyed three seconds later.
		collObject.SendMessage ("dying");		
		collObject.rigidbody2D.AddForce (new Vector2 (300f, 600f));
		collObject.transform.GetComponent<BoxCollider2D> ().isTrigger = true;
		Destroy (collObject, 3f);
	}
}
