using UnityEngine;

/// <summary>
/// The sell confirmation beside the upgrade popup; the popup hides it when it closes.
/// </summary>
public class SellPop : MonoBehaviour
{
	public void Hide()
	{
		gameObject.active = false;
	}
}
