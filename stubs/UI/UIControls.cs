// UI/sprite plug-in stand-in: a button that calls the method a scene leaves to it, and a progress
// bar. Nothing is drawn; the host shows their state.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	public bool controlIsEnabled = true;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke;
	CONTROL_STATE state;

	public CONTROL_STATE controlState { get { return state; } }
	public void SetControlState(CONTROL_STATE s) { state = s; }

	void OnMouseDown()
	{
		if (controlIsEnabled && state != CONTROL_STATE.DISABLED && scriptWithMethodToInvoke != null)
			scriptWithMethodToInvoke.SendMessage(methodToInvoke);
	}
}

public class UIProgressBar : MonoBehaviour
{
	public float Value;
	public bool hidden;
	public void Hide(bool hide) { hidden = hide; }
}
