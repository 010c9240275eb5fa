/*
 * Appear places and shows the footprint. Update then fades its material alpha linearly over
 * fadeOver seconds of Grid run time before hiding it; with fadeOver 10, alpha is 0.75 after 2.5
 * seconds.
 */
using UnityEngine;

public class FootPrints : MonoBehaviour {
	
	public float fadeOver = 10f;
	
	private float currTime;
	
	private Transform mytransform;
	
	// Use this for initialization
	void Awake () {
		mytransform = transform;
	}
	void Start () {
	
	}
	
	
	public void Appear(Vector3 pos) {
		mytransform.position = pos;
		gameObject.active = true;
		currTime = Grid.instance.fRunTime;
		
	}
	
	// Update is called once per frame
	void Update () {
		float tmptime = Grid.instance.fRunTime - currTime;
		if (tmptime > fadeOver) {
			gameObject.active = false;
			return;
		}
		float currfade = 1f - (tmptime / fadeOver);
		gameObject.renderer.material.color = new Color(gameObject.renderer.material.color.r, gameObject.renderer.material.color.g, gameObject.renderer.material.color.b, currfade);
	}
}
