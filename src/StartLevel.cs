/*
 * Level-select button that starts its level when clicked and shows the best star rating with one
 * of two star animations.
 */
using UnityEngine;

public class StartLevel : MonoBehaviour
{
	public LevelSelectScreen myParent;
	
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	
	public GameObject levelNumHolder;
	
	public int whichLevel = 1;
		
	void OnMouseDown()
	{
		myParent.StartLevel(whichLevel);
	}
	
	public void Hide()
	{
		levelNumHolder.active = false;
		gameObject.active = false;
		star1.active = false;
		star2.active = false;
		star3.active = false;
	}
	
	public void Show()
	{
		gameObject.active = true;
		levelNumHolder.active = true;
				
		int bestStars = myParent.GetStars(whichLevel);
		bool cheater = false;
		// Values above 3 are read as a rating plus 3 with cheater set; e.g. 5 shows two stars
		// using animation 0 instead of 1.
		if (bestStars > 3)
		{
			bestStars = bestStars - 3;
			cheater = true;
		}
		star1.active = false;
		star2.active = false;
		star3.active = false;
		
		if (bestStars == 3)
		{
			star1.active = true;
			star2.active = true;
			star3.active = true;
		}
		else if (bestStars == 2)
		{
			star1.active = true;
			star2.active = true;
		}
		else if (bestStars == 1)
		{
			star1.active = true;
		}
		else
		{
		}
		
		if (cheater)
		{
			star1.GetComponent<PackedSprite>().PlayAnim(0);
			star2.GetComponent<PackedSprite>().PlayAnim(0);
			star3.GetComponent<PackedSprite>().PlayAnim(0);
		}
		else
		{
			star1.GetComponent<PackedSprite>().PlayAnim(1);
			star2.GetComponent<PackedSprite>().PlayAnim(1);
			star3.GetComponent<PackedSprite>().PlayAnim(1);
		}
	}
}
