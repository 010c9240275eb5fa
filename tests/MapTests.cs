using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
	static string Stars(int level, int stars)
	{
		int[] all = new int[71];
		all[level] = stars;
		return "levelStars=" + string.Join(",", all);
	}

	[Fact]
	public void MapShowsProgressAndItsPagesStartLevels()
	{
		using Play play = new Play("highestLevel=25", "CutPlayed=1", Stars(24, 2));
		play.Tap("PlayButton");
		Assert.True(play.Shows("Star2 [anim 2]"));
		Assert.True(play.Shows("Star3 [anim 1]"));
		Assert.True(play.Shows("Dot7"));
		Assert.False(play.Shows("Dot8"));
		play.Tap("Star3");
		Assert.True(play.Shows("label \"21\""));
		// The labels' font, authored for a height of 600, is scaled once to the 640 of the screen.
		Assert.Equal(21, ((LevelSelectScreen)Object.FindObjectOfType(typeof(LevelSelectScreen))).myStyle.fontSize);
		Assert.True(play.Shows("LevelSelect/Level4/Level4Star2 [anim 1]"));
		Assert.False(play.Shows("LevelSelect/Level4/Level4Star3 [anim 1]"));
		Assert.True(play.Shows("LevelSelect/Level4/Level4Unlock [anim 24]"));
		Assert.True(play.Shows("LevelSelect/Level6 [anim 0]"));
		Assert.DoesNotContain("scene:", play.Do("tap Level6"));
		play.Tap("CloseButton");
		Assert.False(play.Shows("LevelSelect/Level5 [anim 1]"));
		play.Tap("Star3");
		Assert.Contains("scene: 960gunselect", play.Do("tap Level5"));
		Assert.Equal(25, PlayerProfile.instance.Level);
	}

	[Fact]
	public void TheFirstPlayOfLevel1TakesEveryGunAndSkipsTheLoadout()
	{
		using Play play = new Play();
		Assert.EndsWith("scene: 960loading\nscene: 960scene1\n", play.StartLevel(1));
		Assert.Equal(new[] { 1, 2 }, PlayerProfile.instance.selectedGuns.Cast<int>());
		Assert.True(play.Shows("Card2"));
		Assert.True(play.Shows("Card3"));
		Assert.Contains("scene: 960menu", play.Do("tap MenuButton", "tap IGMMapButton", "tap MenuButton"));
	}

	[Fact]
	public void LoadoutChoosesGunsAndContinuesIntoTheLevel()
	{
		using Play play = new Play("highestLevel=3", "CutPlayed=1");
		play.StartLevel(3);
		Assert.True(play.Shows("label \"Choose your shooters.\""));
		Assert.True(play.Shows("Gun2"));
		Assert.False(play.Shows("Gun1"));
		Assert.Equal("no Gun11 on screen\n", play.Do("tap Gun11"));
		Assert.DoesNotContain("scene:", play.Do("tap Continue"));
		play.Tap("Gun2");
		Assert.True(play.Shows("label \"Makeup Remover: shoots a wipe down its row.\""));
		Assert.True(play.Shows("Gun2/Checked"));
		Assert.True(play.Shows("HudCard2/PriceTag [anim 3]"));
		play.Tap("Gun2");
		Assert.False(play.Shows("Gun2/Checked"));
		play.Do("tap Gun3", "tap Gun2", "tap HudCard3");
		Assert.False(play.Shows("HudCard3/PriceTag [anim 1]"));
		Assert.Contains("scene: 960loading\nscene: 960scene1\n", play.Do("tap Continue"));
		Assert.True(play.Shows("Card2"));
		Assert.False(play.Shows("Card3"));
		Assert.Contains("scene: 960Map", play.Do("tap MenuButton", "tap IGMMapButton"));
		Assert.Contains("scene: 960Map", play.Do("tap Star1", "tap Level3", "tap MapButton"));
	}

	[Fact]
	public void LoadoutTakesAtMostSevenGunsAndSwitchesEasyMode()
	{
		using Play play = new Play("highestLevel=30", "CutPlayed=1", "gunlocked=1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,0,0");
		play.StartLevel(30);
		for (int i = 1; i <= 9; i++)
			play.Tap("Gun" + i);
		Assert.Equal(7, PlayerProfile.instance.numGunsSelected);
		Assert.True(play.Shows("Gun7/Checked"));
		Assert.False(play.Shows("Gun8/Checked"));
		play.Tap("EasyMode");
		Assert.Equal(1, PlayerProfile.instance.isEasy);
		Assert.True(play.Shows("EasyMode/EasyOff [DISABLED]"));
		play.Do("tap Continue");
		Assert.Equal(7, play.Look().Split('\n').Count(line => line.StartsWith("Card") && !line.Contains("/")));
	}
}
