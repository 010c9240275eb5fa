/*
 * The button is hidden at zero scale when fbOn is false. A click with a valid Facebook session
 * hides and disables it; without a session it requests login with publish, email and birthday
 * permissions. Either way it asks MoneyHandler to post.
 */
using UnityEngine;

public class FaceBookButton : MonoBehaviour {

    private bool fbOn = true;
    bool enabled = true;

	// Use this for initialization
	void Start () {
        if (!fbOn)
        {
            transform.localScale = new Vector3(0, 0, 0);
        }
	}

    void OnMouseDown()
    {
        if (enabled)
        {
            if (FacebookAndroid.isSessionValid())
            {
                gameObject.active = false;
                enabled = false;
            }
            else
            {
                FacebookAndroid.loginWithRequestedPermissions(new string[] { "publish_stream", "email", "user_birthday" });
            }
            
            MoneyHandler.instance.facebookPost();
            Debug.Log("Call facebookPost()");
        }        
    }
}
