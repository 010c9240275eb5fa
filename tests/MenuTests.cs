using UnityEngine;
using Xunit;

public class MenuTests
{
	static bool MusicPlaying()
	{
		return GameObject.Find("MusicPlayer").GetComponent<AudioSource>().isPlaying;
	}

	[Fact]
	public void StartRoutesToTheMenuOrBackIntoTheLevelInPlay()
	{
		using Play play = new Play();
		Assert.Contains("scene: splash\nscene: 960menu\n", play.Printed);
		play.StartLevel(1);
		Assert.Contains("scene: splash\nscene: 960loading\nscene: 960scene1\n", play.Restart());
		play.Do("tap MenuButton", "tap IGMMapButton", "tap MenuButton");
		Assert.Contains("scene: splash\nscene: 960menu\n", play.Restart());
	}

	[Fact]
	public void MenuButtonsAreLockedByProgress()
	{
		using (Play play = new Play("highestLevel=8"))
		{
			Assert.True(play.Shows("SurvivalButton [LOCKED]"));
			Assert.True(play.Shows("WeddingAlbumButton [LOCKED]"));
			Assert.DoesNotContain("scene:", play.Do("tap SurvivalButton"));
			Assert.Contains("scene: 960photoAlbumSelect", play.Do("tap AlbumButton"));
		}
		using (Play play = new Play("highestLevel=71", "CutPlayed=1"))
		{
			Assert.Contains("scene: 960loading\nscene: 960gunselect\n", play.Do("tap SurvivalButton"));
			Assert.Equal(0, PlayerProfile.instance.Level);
		}
	}

	[Fact]
	public void MenuLeadsToTheFullGameScreenTheNewsletterAndTheWeddingAlbum()
	{
		using Play play = new Play("highestLevel=71");
		Assert.Contains("url: http://www.newsletter-host.example/newslettersubscribe-android.php", play.Do("tap ContestButton"));
		Assert.Contains("scene: 960UnlockFullGame", play.Do("tap UnlockButton"));
		Assert.Contains("scene: 960menu", play.Do("tap Back"));
		Assert.Contains("scene: 960photoViewer", play.Do("tap WeddingAlbumButton"));
		Assert.Contains("scene: 960menu", play.Do("tap Back"));
	}

	[Fact]
	public void OptionsSwitchSoundAndMusicAndResetTheSave()
	{
		using Play play = new Play("highestLevel=20");
		play.Tap("OptionsButton");
		Assert.True(play.Shows("OptionsSoundOff [DISABLED]"));
		Assert.DoesNotContain("scene:", play.Do("tap PlayButton"));
		play.Tap("OptionsSoundOff");
		Assert.Equal(1, PlayerProfile.instance.pSoundOn);
		play.Tap("OptionsSoundOn");
		Assert.True(play.Shows("OptionsSoundOn [DISABLED]"));
		Assert.True(play.Shows("OptionsSoundOff [NORMAL]"));
		Assert.Equal(0, PlayerProfile.instance.pSoundOn);
		play.Tap("OptionsMusicOn");
		Assert.False(MusicPlaying());
		play.Tap("OptionsMusicOff");
		Assert.True(MusicPlaying());
		play.Do("tap OptionsMusicOn", "tap OptionsContinue");
		Assert.False(play.Shows("OptionsSoundOn [DISABLED]"));
		Assert.False(play.Shows("OptionsCamera"));
		play.Restart();
		Assert.Equal(0, PlayerProfile.instance.pSoundOn);
		play.Do("tap OptionsButton", "tap OptionsReset");
		Assert.Equal(1, PlayerProfile.instance.highestLevel);
		Assert.Equal(1, PlayerProfile.instance.pSoundOn);
		Assert.True(MusicPlaying());
		Assert.False(play.Shows("OptionsReset [NORMAL]"));
	}

	[Fact]
	public void LoadingPlaysTheIntroOnceAndTheOutroAfterLevel60()
	{
		using (Play play = new Play())
		{
			Assert.Contains("movie: Intro.mp4\nscene: 960Map", play.Do("tap PlayButton"));
			Assert.DoesNotContain("movie:", play.Do("tap MenuButton", "tap PlayButton"));
		}
		using (Play play = new Play("CutPlayed=1", "pDoOutro=1", "highestLevel=61"))
		{
			Assert.Contains("movie: Outro.mp4\nscene: 960menu", play.Do("tap PlayButton"));
			Assert.Equal(1, PlayerProfile.instance.pSawOutro);
		}
	}

	[Fact]
	public void AlbumsAreRevealedByProgressAndOpenThePhotoViewer()
	{
		using Play play = new Play("highestLevel=30");
		play.Tap("AlbumButton");
		Assert.True(play.Shows("Album1/AlbumTitle1 [\"On Tour\"]"));
		Assert.True(play.Shows("Album5/AlbumTitle5 [\"After Party\"]"));
		Assert.True(play.Shows("Album2 [anim 1]"));
		Assert.True(play.Shows("Album4 [anim 0]"));
		Assert.DoesNotContain("scene:", play.Do("tap Album4"));
		Assert.Contains("scene: 960photoViewer", play.Do("tap Album2"));
		Assert.Equal(1, PlayerProfile.instance.selectedAlbum);
		Assert.Contains("scene: 960photoAlbumSelect", play.Do("tap Back"));
		Assert.Contains("scene: 960photoViewer", play.Do("tap LookInside"));
		Assert.Contains("scene: 960photoAlbumSelect\n", play.Do("tap Back"));
		Assert.Contains("scene: 960menu", play.Do("tap Back"));
	}

	[Fact]
	public void MusicPlaysInTheMenusWhileOnAndStopsAtALevelsEnd()
	{
		using (Play play = new Play())
		{
			Assert.True(MusicPlaying());
			play.Tap("PlayButton");
			Assert.True(MusicPlaying());
			play.Tutorial();
			Assert.True(MusicPlaying());
			play.Do("wait 60");
			Assert.False(MusicPlaying());
		}
		using (Play play = new Play("pMusicOn=0"))
		{
			Assert.False(MusicPlaying());
		}
	}

	[Fact]
	public void LayoutFitsTheDesignToTheScreen()
	{
		using Play play = new Play(1920, 1280, "highestLevel=3");
		Assert.Equal(new Vector3(960f, 800f, 0f), GameObject.Find("PlayButton").transform.position);
		Assert.Equal(new Vector3(960f, 640f, 0f), GameObject.Find("MenuBackground").transform.position);
		Assert.Equal(640f, GameObject.Find("MainCamera").camera.orthographicSize);
		play.StartLevel(3);
		play.Tap("Gun2");
		Assert.Equal(new Vector3(240f, 160f, 0f), GameObject.Find("HudCard2").transform.position);
		Assert.Equal(2f, GameObject.Find("HudCard2").transform.localScale.x);
		play.Tap("Continue");
		Assert.Equal(new Vector3(1080f, 640f, 0f), GameObject.Find("Background").transform.position);
		Assert.Equal(new Vector3(120f, 1160f, 0f), GameObject.Find("Card2").transform.position);
		Assert.Equal(2f, GameObject.Find("Card2").transform.localScale.x);
		Assert.Equal(new Vector3(2f, 2f, 2f), GameObject.Find("Shannon(Clone)").transform.localScale);
		Assert.Equal(new Vector3(2f, 2f, 2f), GameObject.Find("IGMPop").transform.localScale);
	}
}
