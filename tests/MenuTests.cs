/*
 * Drives the menu through Player's shell from a fresh launch: stored prefs seed each run, commands
 * go in as shell lines, and the shown screens, labels, prefs and standard-error log are checked
 * after each step. Launch waits past the splash, so the first test uses Open to watch the splash
 * itself.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Player
{
	[Fact]
	public void StartShowsTheSplashThenTheMenuWithCoinsMusicAndTheStoredSound ()
	{
		Open ((MenuHelper.KEY_TOTALCOINS, 120), (MenuHelper.KEY_SYSTEM_SOUND, 1));
		Assert.Equal (new[] { "splash" }, Shown ());
		// The splash lasts 2.5 s, so at 2.4 s it is still the only screen, and 0.2 s more (2.6 s
		// in all) brings the menu.
		Do ("wait 2.4");
		Assert.Equal (new[] { "splash" }, Shown ());
		// A stored KEY_SYSTEM_SOUND of 1 means muted, so the listener is paused from the start.
		Assert.True (AudioListener.pause);
		Do ("wait 0.2");
		Assert.Equal (new[] { "menu" }, Shown ());
		Assert.Equal ("120", scene.menuHelper.totCoinsText.text);
		Assert.True (scene.menuHelper.GetComponent<AudioSource> ().isPlaying);
		Assert.True (scene.menuHelper.butEarn.activeSelf);
		Assert.Contains ("VMAX SDK set up", log.ToString ());
		Assert.Contains ("Play Games activated", log.ToString ());
	}

	[Fact]
	public void EachScreenButtonShowsItsScreenAloneAndReplayRepeatsTheLastMode ()
	{
		Launch ();
		// No mode has been played yet, so replay leaves the menu showing.
		Do ("MenuHelper.replay");
		Assert.Equal (new[] { "menu" }, Shown ());
		foreach ((string button, string screen) in new[] {
			("playPractice", "practice"), ("gameOver", "gameOverMenu"), ("openSettings", "settingsMenu"),
			("openBallSelector", "ballSelectorMenu"), ("openArenaSelector", "arenaSelectorMenu"), ("playClassic", "classicHint")
		}) {
			Do ("MenuHelper." + button);
			Assert.Equal (new[] { screen }, Shown ());
		}
		Do ("tap 540 960", "MenuHelper.playDistance");
		Assert.Equal (new[] { "distanceHint" }, Shown ());
		Do ("tap 540 960", "MenuHelper.back");
		Assert.Equal (new[] { "menu" }, Shown ());
		// Help and settings open over the menu, so all three screens show at once.
		Do ("MenuHelper.handleHelp", "MenuHelper.handleSettings");
		Assert.Equal (new[] { "menu", "helpManager", "settingsMenu" }, Shown ());
		// Practice was the last mode played, so replay brings it back alone.
		Do ("MenuHelper.handleHelp", "MenuHelper.handleSettings", "MenuHelper.playPractice", "MenuHelper.back", "MenuHelper.replay");
		Assert.Equal (new[] { "practice" }, Shown ());
	}

	[Fact]
	public void SoundTogglesTheSettingTheLabelAndTheListener ()
	{
		Launch ();
		Do ("MenuHelper.openSettings", "wait 0.1");
		Assert.Equal ("SOUND", scene.settings.soundText.text);
		Do ("settingsManager.setSystemAudio");
		Assert.Equal ("NO SOUND", scene.settings.soundText.text);
		Assert.True (AudioListener.pause);
		Assert.Equal (1, Stored (MenuHelper.KEY_SYSTEM_SOUND));
		Do ("settingsManager.setSystemAudio");
		Assert.Equal ("SOUND", scene.settings.soundText.text);
		Assert.False (AudioListener.pause);
		Assert.Equal (0, Stored (MenuHelper.KEY_SYSTEM_SOUND));
	}

	[Fact]
	public void ARewardVideoAddsFiftyCoinsAndTheNextIsCached ()
	{
		Launch ((MenuHelper.KEY_TOTALCOINS, 10));
		Assert.True (scene.menuHelper.butEarn.activeSelf);
		// Each reward video adds 50 coins: 10 becomes 60 and then 110, on both coin labels and in
		// the stored total. The second play works because the stub caches the next video at once.
		Do ("MenuHelper.playRewardAd");
		Assert.Equal (60, Stored (MenuHelper.KEY_TOTALCOINS));
		Assert.Equal ("60", scene.menuHelper.totCoinsText.text);
		Assert.Equal ("60", scene.menuHelper.gameOverTotCoinsText.text);
		Assert.True (scene.menuHelper.sparkleEffect2.isPlaying);
		Do ("MenuHelper.playRewardAd");
		Assert.Equal ("110", scene.menuHelper.totCoinsText.text);
		// A failed load arrives the way the plugin sends it: as a message to the menu's object.
		scene.menuHelper.gameObject.SendMessage ("didFailedToLoadAd", "3");
		Assert.True (MenuHelper.isRewardVideoLoaded);
	}

	[Fact]
	public void AdsAndTheAppsPauseReachTheirServices ()
	{
		Launch ();
		Do ("MenuHelper.setupAds", "MenuHelper.playClassic", "tap 540 960", "MenuHelper.back", "pause", "resume");
		string said = log.ToString ();
		Assert.Contains ("Unity Ads video shown", said);
		Assert.Contains ("Banner YOUR_PLACEMENT_ID shown at 9.6", said);
		Assert.Contains ("Banner YOUR_PLACEMENT_ID disposed", said);
		Assert.Contains ("VMAX paused", said);
		Assert.Contains ("VMAX resumed", said);
	}
}
