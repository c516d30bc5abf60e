/*
 * Coin pickup trigger: the player gets the coin sound and 10 points through GameMaster.DoTheLoop,
 * and contact with a "player" or "duck" destroys the coin.
 */
using UnityEngine;

public class CoinCollider : MonoBehaviour {
	
	public AudioClip coinAudio;
	
	void OnTriggerEnter2D(Collider2D collider)
    {
		
        if (collider.gameObject.tag.Equals("player")) {
			collider.gameObject.audio.PlayOneShot (coinAudio);
			GameMaster.DoTheLoop(10);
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
