/*
 * When an object tagged "player" enters this trigger, it awards 100 points through
 * GameMaster.DoTheLoop and destroys the pickup. Contact with a "duck" only destroys it.
 */
using UnityEngine;

public class BonusCollider : MonoBehaviour {


	public AudioClip coinAudio;
	public AudioClip bonusAudio;

	void OnTriggerEnter2D(Collider2D collider)
    {
		
        if (collider.gameObject.tag.Equals("player")) {
			GameMaster.DoTheLoop(100);
			// growInit is true only while ControlMaxl has no growth running, so a second pickup
			// during growth just plays the coin sound.
			if (ControlMaxl.growInit) {
				collider.gameObject.audio.PlayOneShot (bonusAudio);
				ControlMaxl.grow = true;
				CameraInit.doTheZoom = true;
			} else {
				collider.gameObject.audio.PlayOneShot (coinAudio);
			}
			if (gameObject != null) {
				Destroy (gameObject);
			}
		} else if (collider.gameObject.tag.Equals("duck")) {
			if (gameObject != null) {		
				Destroy (gameObject);
			}
		}
    }
}
