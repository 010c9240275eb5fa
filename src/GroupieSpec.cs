/// <summary>
/// Runs a per-frame state machine: a pending animation load is applied first, then state 0 waits
/// for its animation to end, state 1 plays animation 1 and, when that ends, plays animation 2 and
/// disables nearby guns in its row, and state 2 removes the enemy from the grid and kills it.
/// Pausing stops state changes but not the pending load.
/// </summary>
public class GroupieSpec : Groupie
{
	private void Update()
	{
		if (this.doLoad)
		{
			this.doLoad = false;
			// The load comes before the pause check, so a restored animation still shows while the
			// game is paused.
			base.playerSprite.PlayAnim(this.loadanim, this.loadframe);
		}
		if (this.myGrid.GamePaused)
		{
			return;
		}
		if (this.state == 0)
		{
			if (!this.playerSprite.IsAnimating())
			{
				this.state = 1;
				this.playerSprite.PlayAnim(1);
			}
			return;
		}
		if (this.state == 1)
		{
			if (!this.playerSprite.IsAnimating())
			{
				this.state = 2;
				this.playerSprite.PlayAnim(2);
				// The column is taken 10 units right of this object's x; guns in that column and
				// the two to its left are each disabled.
				int num = this.myGrid.GetColFromLoc(base.transform.position.x + 10f);
				if (this.myGrid.IsGunAt(this.myRow, num, false))
				{
					this.attackThisGun = this.myGrid.GetGunAt(this.myRow, num);
					this.attackThisGun.Disable(this.myAttributes.attackSpeed);
				}
				if (this.myGrid.IsGunAt(this.myRow, num - 1, false))
				{
					this.attackThisGun = this.myGrid.GetGunAt(this.myRow, num - 1);
					this.attackThisGun.Disable(this.myAttributes.attackSpeed);
				}
				if (this.myGrid.IsGunAt(this.myRow, num - 2, false))
				{
					this.attackThisGun = this.myGrid.GetGunAt(this.myRow, num - 2);
					this.attackThisGun.Disable(this.myAttributes.attackSpeed);
				}
				return;
			}
		}
		else if (this.state == 2 && !this.playerSprite.IsAnimating())
		{
			// The row's enemy entry is removed before Kill.
			this.myGrid.RemoveEnemy(this.myRow);
			this.Kill();
		}
	}
}
