/*
 * Scrolls the material's texture horizontally every frame, wrapping the offset modulo one so it
 * stays small.
 */
using UnityEngine;

public class Background : MonoBehaviour {

	float speed = 1.0f;
	
	// Update is called once per frame
	void Update () {
		Vector2 displacement = renderer.material.mainTextureOffset;
		displacement.x += speed * (Time.smoothDeltaTime / 10f);
		displacement.x %= 1.0f;
		
		renderer.material.mainTextureOffset = displacement;
	}
}
