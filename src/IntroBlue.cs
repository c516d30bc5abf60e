/*
 * Scrolls right at 10 units per second. When IntroPlayer raises the static position flag, it jumps
 * back to x -12 and clears the flag.
 */
using UnityEngine;

public class IntroBlue : MonoBehaviour {
	public static bool position = false;

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector2.right * 10f * Time.smoothDeltaTime);
		if(position){
			Vector2 newPosition = transform.position;
			newPosition.x = -12f;
			transform.position = newPosition;
			position = false;
		}
	
	}
}
