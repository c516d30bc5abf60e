/*
 * Moves an enemy left at GameMaster.speed, or at ground speed once stomped, and destroys it past x
 * -12 or below y -7. The dying message from a kill stops all movement.
 */
using UnityEngine;

public class NormalDevil : MonoBehaviour {
	private bool dyingB  = false;
	private Animator animator;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

		if (dyingB) {
			return;
		}

		// A stomped enemy moves with the ground, so it keeps its place on the scrolling tiles.
		if (animator.GetBool ("Die")) {
			rigidbody2D.transform.Translate (Vector3.left * SpawnGround.groundSpeed * Time.smoothDeltaTime);
		} else {
			rigidbody2D.transform.Translate(Vector3.left * GameMaster.speed * Time.smoothDeltaTime);
		}
		if (gameObject.transform.position.x < -12f || gameObject.transform.position.y < -7f) {
			Destroy (gameObject);
		}
	}

	void dying () {
		dyingB = true;
	}

	void OnCollisionEnter2D(Collision2D collision)
    {
        if (animator.GetBool ("Die")) {
			return;
		}
		// Hitting a tile_left piece hops it up and left with equal force on both axes: 400, or 300
		// when speed is above 12.5. Stomped enemies skip this.
		if(collision.gameObject.name.StartsWith("tile_left")){
			float forcePushX = 400f;
			if (GameMaster.speed > 12.5f) {
				forcePushX = 300f;
			}
			rigidbody2D.AddForce(new Vector2(forcePushX * -1f, forcePushX));
		} 
    }
}
