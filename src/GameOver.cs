/*
 * Loads the GameOver scene when a player-tagged object hits this collider.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D collision) {
		if (collision.gameObject.tag.Equals("player")) {
			Application.LoadLevel("GameOver");
		}
	}
	
}
