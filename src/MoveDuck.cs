/*
 * Moves the duck left at GameMaster.speedDuck, destroys it past x -12, and freezes it once a kill
 * sends the dying message.
 */
using UnityEngine;

public class MoveDuck : MonoBehaviour {
	
	private bool dyingB  = false;
	
	// Update is called once per frame
	void Update () {
		if (dyingB) {
			return;
		}

		rigidbody2D.transform.Translate(Vector3.left * GameMaster.speedDuck * Time.smoothDeltaTime);

		if (gameObject.transform.position.x < -12f) {
			Destroy (gameObject);
		}
	}
	
	void dying () {
		dyingB = true;
	}
}
