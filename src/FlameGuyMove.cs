/*
 * Moves the flame guy left at GameMaster.speed until it passes x -12 or drops below y -7, and
 * freezes it once a kill sends the dying message.
 */
using UnityEngine;

public class FlameGuyMove : MonoBehaviour {
	
	private bool dyingB  = false;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		if (dyingB) {
			return;
		}
		rigidbody2D.transform.Translate(Vector3.left * GameMaster.speed * Time.smoothDeltaTime);
		if (gameObject.transform.position.x < -12f || gameObject.transform.position.y < -7f) {
			Destroy (gameObject);
		}
	}
	void dying (){
		dyingB = true;
	}
	
	void OnCollisionEnter2D(Collision2D collision)
    {
        
		if(collision.gameObject.name.StartsWith("tile_left")){
			float forcePushX = 400f;
			// Touching a tile_left piece kicks it up and left with equal force on both axes: 400,
			// or 300 when speed is above 12.5.
			if (GameMaster.speed > 12.5f) {
				forcePushX = 300f;
			}
			rigidbody2D.AddForce(new Vector2(forcePushX * -1f, forcePushX));
		} 
    }
}
