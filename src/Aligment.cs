/*
 * Places a sprite at a corner of the orthographic main camera's view once, when it starts. It is
 * inset by half the sprite's size plus offsetX and offsetY. It is then parented to the camera so
 * it moves with it. Only UpperLeft and UpperRight set a position; every other value leaves the
 * sprite at the world origin.
 */
using UnityEngine;

public class Aligment : MonoBehaviour {

	private Vector3 edgePosition; 
	private float camHalfHeight;
	private float camHalfWidth;
	private Bounds bounds;
	public float offsetX;
	public float offsetY;


	public Aligment.ScreenPosition position;
	
	
	// Use this for initialization
	void Start () {
		camHalfHeight = Camera.main.orthographicSize;
		// Half width is the aspect ratio times the half height; for example, size 5 with aspect
		// 1.6 gives 8.
		camHalfWidth = Camera.main.aspect * camHalfHeight;
		bounds = GetComponent<SpriteRenderer>().bounds;
		edgePosition = new Vector3(0, 0, 0);
		if (position == Aligment.ScreenPosition.UpperLeft) {
			edgePosition = new Vector3(-camHalfWidth, +camHalfHeight, 0) + Camera.main.transform.position;
			// With the camera at (0,0), half size 8 by 5, a 2 by 1 sprite and zero offsets, the
			// result is (-7, 4.5, 0).
			edgePosition = new Vector3(edgePosition.x + bounds.size.x/2 + offsetX, edgePosition.y - bounds.size.y/2 - offsetY, 0);
		} 
		if (position == Aligment.ScreenPosition.UpperRight) {
			edgePosition = new Vector3(+camHalfWidth, +camHalfHeight, 0) + Camera.main.transform.position;
			edgePosition = new Vector3(edgePosition.x - bounds.size.x/2 - offsetX, edgePosition.y - bounds.size.y/2 - offsetY, 0);
		} 
		transform.position = edgePosition;
		// Parenting comes after positioning, and the parent setter keeps the world position
		// already set.
		transform.parent = Camera.main.transform;
		
	}	

	public enum ScreenPosition  {
		UpperLeft,
		UpperMiddle,
		UpperRight,
		Left,
		Middle,
		Right,
		LowerLeft,
		LowerMiddle,
		LowerRight
				
	}

}
