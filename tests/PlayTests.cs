/*
 * Plays the practice, classic and distance modes by tapping screen points and waiting simulated
 * time. It then checks the ball's velocity, the labels, the stored scores and the screen that ends
 * each round. TapBall turns a world offset from the ball's centre into screen pixels through the
 * main camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Player
{
	[Fact]
	public void PracticeATapOnTheBallsLowerHalfPushesItUpAndAwayATapOffItDoesNothing ()
	{
		Launch ();
		// On the 1080 × 1920 screen, 100 1800 lies left and near the top, away from the ball, so
		// the ball falls unpushed and no sound plays.
		Do ("MenuHelper.playPractice", "wait 0.1", "tap 100 1800", "wait 0.05");
		Rigidbody2D body = scene.practice.GetComponent<Rigidbody2D> ();
		Assert.True (body.velocity.y < 0);
		Assert.False (scene.practice.GetComponent<AudioSource> ().isPlaying);
		// This tap is 0.2 left of the centre and 0.3 below it. A tap on the lower half pushes the
		// ball up, and to the right, away from the tap.
		TapBall (scene.practice, -0.2f, -0.3f);
		Do ("wait 0.05");
		Assert.True (body.velocity.y > 0);
		Assert.True (body.velocity.x > 0);
		Assert.DoesNotContain ("AudioSource of ball plays after", log.ToString ());
	}

	[Fact]
	public void ClassicCountsACoinForEachTapOnTheBallAndStoresTheRound ()
	{
		Launch ();
		Do ("MenuHelper.playClassic");
		Assert.Equal (new[] { "classicHint" }, Shown ());
		Do ("tap 540 960");
		Assert.Equal (new[] { "classic" }, Shown ());
		// The countdown still reads 3 here, so this tap is not counted. Only the tap after the 3 s
		// wait adds a coin, and the tap off the ball adds nothing.
		TapBall (scene.classic, 0, -0.2f);
		Assert.Equal ("3", scene.classic.timerText.text);
		Do ("wait 3");
		TapBall (scene.classic, 0, -0.2f);
		Do ("tap 100 1800");
		Assert.Equal ("1", scene.classic.currCoinsText.text);
		// Left alone, the ball ends the round within a second. Its one coin goes to current, best
		// and total coins, and to the jump count.
		Do ("wait 1");
		Assert.Equal (new[] { "gameOverMenu" }, Shown ());
		Assert.True (scene.classic.dieEffect.isPlaying);
		Assert.Equal (1, Stored (MenuHelper.KEY_CURRCOINS));
		Assert.Equal (1, Stored (MenuHelper.KEY_HIGHCOINS));
		Assert.Equal (1, Stored (MenuHelper.KEY_TOTALCOINS));
		Assert.Equal (1, Stored (MenuHelper.KEY_TOTAL_JUMPS));
		Do ("MenuHelper.showLeaderBoard");
		Assert.Contains ("YOUR_LEADERBOARD_ID 1", log.ToString ());
		Do ("MenuHelper.replay");
		Assert.Equal (new[] { "classic" }, Shown ());
		// A replayed round with no taps stores 0 as current coins but keeps the best at 1.
		Do ("wait 4");
		Assert.Equal (0, Stored (MenuHelper.KEY_CURRCOINS));
		Assert.Equal (1, Stored (MenuHelper.KEY_HIGHCOINS));
	}

	[Fact]
	public void DistancePushesAwayFromTheTappedHalfFollowsUpAndStoresThePlatformsLessOne ()
	{
		Launch ();
		Do ("MenuHelper.playDistance", "tap 540 960");
		Assert.Equal (new[] { "distance" }, Shown ());
		Rigidbody2D body = scene.distance.GetComponent<Rigidbody2D> ();
		// Taps at x 100 and 980 on the middle row land on the left and right halves, and each push
		// goes toward the other side.
		Do ("wait 3", "tap 100 960", "wait 0.05");
		Assert.True (body.velocity.x > 0 && body.velocity.y > 0);
		Do ("tap 980 960", "wait 0.05");
		Assert.True (body.velocity.x < 0);
		Assert.DoesNotContain ("AudioSource of ball plays after", log.ToString ());
		for (int i = 0; i < 4; i++)
			Do ("tap 100 960", "wait 0.25", "tap 980 960", "wait 0.25");
		Do ("wait 0.1");
		// The camera followed the ball up past 10 and does not come back down in the next 0.2 s.
		float top = Camera.main.transform.position.y;
		Assert.True (top > 10);
		Do ("wait 0.2");
		Assert.Equal (top, Camera.main.transform.position.y);
		// With no arena bought, every platform built is a tree one.
		Assert.All (Platforms (), n => Assert.StartsWith ("tree", n));
		Do ("wait 1");
		Assert.Equal (new[] { "gameOverMenu" }, Shown ());
		int score = int.Parse (scene.platforms.currCoinsText.text);
		Assert.True (score > 2);
		Assert.Equal (score, Stored (MenuHelper.KEY_DIST_CURRCOINS));
		Assert.Equal (score, Stored (MenuHelper.KEY_TOTALCOINS));
		Assert.Equal (new Vector3 (0, 0, -3), Camera.main.transform.position);
		Do ("MenuHelper.replay");
		Assert.Equal (new[] { "distance" }, Shown ());
	}

	[Fact]
	public void DistanceEndsWhenTheBallMeetsAnEnemy ()
	{
		Launch ();
		Do ("MenuHelper.playDistance", "tap 540 960", "wait 3");
		// Left-half taps drive the ball into an enemy within ten tries. It dies above the bottom
		// wall, so contact ended the round, not a fall.
		for (int i = 0; i < 10 && DistanceBallController.isAlive; i++)
			Do ("tap 100 960", "wait 0.25");
		Assert.False (DistanceBallController.isAlive);
		Assert.True (scene.distance.transform.position.y > scene.distance.bottomWall.transform.position.y);
		Do ("wait 0.5");
		Assert.Equal (new[] { "gameOverMenu" }, Shown ());
	}

	[Fact]
	public void GameOverShowsTheLastRoundAndUnlockFromAHundredCoins ()
	{
		Launch ((MenuHelper.KEY_TOTALCOINS, 99), (MenuHelper.KEY_HIGHCOINS, 5));
		Do ("MenuHelper.playClassic", "tap 540 960", "wait 4");
		Assert.Equal (new[] { "gameOverMenu" }, Shown ());
		Assert.Equal ("0", scene.gameOver.currCoinsText.text);
		Assert.Equal ("5", scene.gameOver.bestText.text);
		Assert.Equal ("99", scene.gameOver.totCoinsText.text);
		Assert.False (scene.gameOver.butUnlock.activeSelf);
		Assert.True (scene.gameOver.butEarn.activeSelf);
		Assert.Contains ("Interstitial YOUR_PLACEMENT_ID shown", log.ToString ());
		// Distance keeps its own best, 1 here against classic's 5. Its coin takes the total from
		// 99 to 100, which shows the unlock button.
		Do ("MenuHelper.playDistance", "tap 540 960", "wait 4");
		Assert.Equal ("1", scene.gameOver.currCoinsText.text);
		Assert.Equal ("1", scene.gameOver.bestText.text);
		Assert.Equal ("100", scene.gameOver.totCoinsText.text);
		Assert.True (scene.gameOver.butUnlock.activeSelf);
		Do ("GameOverMenuManager.achievements", "MenuHelper.showLeaderBoard");
		Assert.Contains ("Achievements shown", log.ToString ());
		Assert.Contains ("YOUR_LEADERBOARD_ID 1", log.ToString ());
	}
}
