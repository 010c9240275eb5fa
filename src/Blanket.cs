using UnityEngine;

/// <summary>
/// Tap target with no action.
/// </summary>
public class Blanket : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseDown()
	{
		
	}
}
