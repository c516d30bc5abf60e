/*
 * Scrolls right at 10 units per second. Past x 13 it wraps back to x -10 and signals IntroBlue to
 * wrap too.
 */
using UnityEngine;

public class IntroPlayer : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
		transform.Translate(Vector2.right * 10f * Time.smoothDeltaTime);
		if(transform.position.x > 13f){
			IntroBlue.position = true;
			Vector2 position = transform.position;
			position.x = -10f;
			transform.position = position;

		}
	
	}
}
