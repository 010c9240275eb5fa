/*
 * Lets the object be dragged: a press on it toggles dragging, releasing the button ends it, and
 * while dragging it follows the mouse's screen coordinates.
 */
using UnityEngine;

public class Controls : MonoBehaviour {
	private float movement;
	private bool isDragging;
	public PackedSprite playerSprite;
	public float moveSpeed = 0.2f;
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			if (isDragging) {
				isDragging = false;
			}

		}
		if (isDragging) {
			transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, transform.position.z);	
		}
	}
	
	
	void MoveUp() {
		movement += moveSpeed;
		if (movement > Screen.width) {
			movement = Screen.width;
		}
		// Moves by the whole accumulated offset on each call, not by moveSpeed alone. The offset
		// is kept between 0 and Screen.width.
		transform.Translate(movement, 0, 0);
	}
	
	void MoveDown() {
		movement -= moveSpeed;	
		if (movement < 0) {
			movement = 0;
		}
		transform.Translate(movement, 0, 0);
	}
	
	void OnMouseDown() {
		if (isDragging) {
			isDragging = false;
		} else {
			isDragging = true;
		}
	}
}
