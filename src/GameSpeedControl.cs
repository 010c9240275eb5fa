/*
 * A click plays the button sound, then switches MoneyHandler to fast-forward or normal speed
 * according to this instance's isFastForward.
 */
using UnityEngine;

public class GameSpeedControl: MonoBehaviour
{
    public bool isFastForward;	
	// Use this for initialization
	void Start () {
	}

    void OnMouseDown()
    {
		PlayerProfile.instance.ButtonSound();
        if (isFastForward) {
            MoneyHandler.instance.FastForward();
        } else {
							
            MoneyHandler.instance.NormalSpeed();
        }
    }
}
