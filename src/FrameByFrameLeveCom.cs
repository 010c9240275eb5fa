/*
 * Plays a frame animation by loading a texture named basename plus the frame number every
 * framerate seconds of Time.time. After endframe it rewinds, tells Grid the level-end animation is
 * complete and hides itself.
 */
using UnityEngine;

public class FrameByFrameLeveCom : MonoBehaviour {
	private Sprite playerSprite;
	private int frame;
	
	public string basename;
	public int startframe;
	public int endframe;
	public float framerate = 0.25f;
	private float nextframe;
	
	private Texture2D tex;
	
	// Use this for initialization
	void Start () {
		frame = startframe;
		playerSprite = gameObject.GetComponent("Sprite") as Sprite;
		nextframe = Time.time + framerate;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time > nextframe) {
			nextframe = Time.time + framerate;
			string finname = basename + frame;
			// Frames below 10 are zero-padded: frame 7 loads basename + "07", frame 12 loads
			// basename + "12".
			if (frame < 10) {
				finname = basename + "0" + frame;
			}
			tex = Resources.Load(finname) as Texture2D;
			renderer.material.SetTexture("_MainTex", tex);
			frame ++;
			if (frame > endframe) {
				frame = startframe;
				Grid.instance.LevelEndAnimComplete();
				gameObject.active = false;
			}
		}
	}
}
