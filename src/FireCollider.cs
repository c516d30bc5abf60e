/*
 * Fire pickup trigger: the player gets 100 points, three fireball charges through
 * GameMaster.AddFire and the bonus sound. Contact with a "player" or "duck" destroys the pickup.
 */
using UnityEngine;

public class FireCollider : MonoBehaviour {
	
	public AudioClip bonusAudio;
	
	void OnTriggerEnter2D(Collider2D collider)
    {
		
        if (collider.gameObject.tag.Equals("player")) {
			GameMaster.DoTheLoop(100);
			GameMaster.AddFire(3);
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
