using UnityEngine;

/// <summary>
/// Hidden at start until ShowAt is used by others.
/// </summary>
public class CardSelect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		gameObject.active = false;
	}
	
	public void ShowAt(Vector3 pos)
	{
		transform.position = pos;
	}

	
	// Update is called once per frame
	void Update () {
	}
}
