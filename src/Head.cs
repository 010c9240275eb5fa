/*
 * Keeps one head sprite's visibility, animation and frame across sessions under keys made from
 * groupieHead plus its id. Load reads the state through GameSaving and leaves the replay to the
 * next Update. Save writes it through PlayerPrefs on application pause and on destroy.
 */
using UnityEngine;

public class Head : MonoBehaviour {
	
	private PackedSprite myAnimator;
	
	private bool doLoad;
	private int loadanim;
	private int loadframe;
	
	private bool bActive;
	private int myId;
	
	void Awake() 
	{
	}
	
	/// <summary>
	/// SetAnimator has to run before PlayAnim, the replay in Update or a Save while visible, since
	/// all of them use myAnimator.
	/// </summary>
	public void SetAnimator(int id) {
		myId = id;
		myAnimator = gameObject.GetComponent<PackedSprite>();
	}
	
	
	public void Load(int Id) {
		myId = Id;
		
		string idName = "groupieHead" + myId;
	
		int active = GameSaving.GetInt(idName + "_active", 0);
	
		// Only a head saved as active is made visible; otherwise the renderer is left as it is.
		if(active > 0) {
			renderer.enabled = true;
			doLoad = true;
			loadanim = GameSaving.GetInt(idName + "_anim", 0);
			loadframe = GameSaving.GetInt (idName + "_animframe", 0);
		}
		
	}
	
	
	private void Save() {
		
		string idName = "groupieHead" + myId;
		//First save up the current data
		if(renderer.enabled) {
			PlayerPrefs.SetInt(idName + "_active", 1);
			PlayerPrefs.SetInt(idName + "_anim", myAnimator.GetCurAnim().index);
			PlayerPrefs.SetInt(idName + "_animframe", myAnimator.GetCurAnim().GetCurPosition());
		}
		else {
			PlayerPrefs.SetInt(idName + "_active", 0);
		}
	}
	
	
	private void OnApplicationPause() {
		Save();
	}
	
	
	private void OnDestroy() {
		Save();
	}
	
	// Update is called once per frame
	void Update () {
		
		// The saved animation and frame are replayed once, on the first Update after Load.
		if(doLoad == true) {
			doLoad = false;
			myAnimator.PlayAnim(loadanim, loadframe);
		}
	}
	
	public void PlayAnim(int anim) {
		myAnimator.PlayAnim(anim);
	}
}
