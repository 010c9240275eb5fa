using UnityEngine;

/// <summary>
/// Its presence with a collider absorbs taps behind the menu; the handler is meant to do nothing.
/// </summary>
public class InGameBlanket : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	 
	
	void OnMouseDown() {
	
	}
}
