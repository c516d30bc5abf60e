/*
 * Loads the Start scene when a single touch begins on a point where Physics2D.OverlapPoint finds
 * this object's 2D collider.
 */
using UnityEngine;

public class HomeScript : MonoBehaviour {

	void Update()
	{
		if (Input.touchCount == 1) 
		{
			if (Input.GetTouch (0).phase == TouchPhase.Began) 
			{
				Vector3 wp = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
				Vector2 touchPos = new Vector2 (wp.x, wp.y);
				if(collider2D == Physics2D.OverlapPoint(touchPos)) {
					Application.LoadLevel("Start");
				}
			}
		}
	}
}
