/*
 * Moves a poor devil left at GameMaster.speed until it touches a tile_left piece, where it jumps
 * and then travels at ground speed. It is destroyed off screen, and a kill's dying message stops
 * it.
 */
using UnityEngine;

public class PoorDevil : MonoBehaviour {
	private bool dyingB  = false;
	private Animator animator;
	/// <summary>
	/// Set on tile_left contact and never cleared, so the devil keeps ground speed from then on.
	/// </summary>
	public bool jump = false;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

		if (dyingB) {
			return;
		}
		if (animator.GetBool ("Die") || jump) {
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
        
		if(collision.gameObject.name.StartsWith("tile_left")){
			jump = true;
			// Stomped devils still switch to ground speed but do not jump.
			if (!animator.GetBool("Die")) {
				rigidbody2D.AddForce(new Vector2(0f, 500f));
			}
		} 
    }
}
