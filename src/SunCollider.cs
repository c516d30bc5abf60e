/*
 * Sunglasses pickup trigger: the player gets 100 points, the bonus sound and
 * GameMaster.SunGlasses, which lets ControlMaxl turn one enemy contact into a kill. Contact with a
 * "player" or "duck" destroys the pickup.
 */
using UnityEngine;

public class SunCollider : MonoBehaviour {
	
	public AudioClip bonusAudio;
	
	void OnTriggerEnter2D(Collider2D collider)
    {
		
        if (collider.gameObject.tag.Equals("player")) {
			GameMaster.DoTheLoop(100);
			GameMaster.SunGlasses = true;
			collider.gameObject.audio.PlayOneShot (bonusAudio);
			if(gameObject != null) {
				Destroy(gameObject);
			}
		} else if (collider.gameObject.tag.Equals("duck")) {
			if (gameObject != null) {		
				Destroy (gameObject);
			}
		}
    }
}
