using UnityEngine;

/// <summary>
/// A star on the map; a tap opens its page of ten levels.
/// </summary>
public class MapStar : MonoBehaviour
{
	public int levSet;

	void OnMouseDown()
	{
		PlayerProfile.instance.ButtonSound();
		Map.instance.ShowLevelSelect(levSet);
	}
}
