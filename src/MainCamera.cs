using UnityEngine;

public class MainCamera : MonoBehaviour
{
    /// <summary>
    /// The orthographic size is half the screen height, so one world unit equals one pixel with the
    /// origin at the bottom left corner.
    /// </summary>
    void Awake()
    {
        this.camera.orthographicSize = Screen.height / 2;
		this.camera.transform.position = new Vector3(Screen.width/2, Screen.height/2, this.transform.position.z);
    }
}
