/*
 * Checks play-area details outside the chase itself: the camera's place behind the hero, the
 * clock's countdown and overrun text, the scrolling road texture, the achievements unlocked from
 * completed levels and owned cars, the sign-in message and the GUI fit of a texture's inset.
 */
using UnityEngine;
using Xunit;

// Camera, clock, arrow panel, achievements, sign-in and the GUI fit.
public class PlayTests {

	[Fact]
	public void CameraFollowsTwelveBehindTheHeroAtCamreffsHeightAndDepth () {
		Game.Start ();
		Game.ToChase ();
		Game.Hero.transform.position = new Vector3 (40, 0, 1.4f);
		Game.Run ("wait 0.02");
		// Hero at x 40 puts the camera at 40 − 12 = 28, height 4, in the hero's lane.
		Assert.Equal (new Vector3 (28, 4, 1.4f), camfollow.mee.transform.position);
	}

	[Fact]
	public void ClockShowsTimeRoundedUpAndTheOverrun () {
		Game.Start ();
		Game.ToChase ();
		Assert.Matches ("^[0-9][0-9]:[0-9][0-9]$", camfollow.mee.Timer_text.text);
		camfollow.countDownSeconds = 90;
		// Adding one frame makes exactly 10.3 s elapsed at the next frame; 90 − 10.3 = 79.7 s left
		// shows as 80 s, 01:20.
		camfollow.startTime = Time.time + Host.FrameTime - 10.3f;
		Game.Run ("wait 0.02");
		Assert.Equal ("01:20", camfollow.mee.Timer_text.text);
		camfollow.countDownSeconds = 0;
		// With no countdown left, 75.005 s elapsed shows as an overrun of 75 s, 01:15.
		camfollow.startTime = Time.time + Host.FrameTime - 75.005f;
		Game.Run ("wait 0.02");
		Assert.Equal ("01:15", camfollow.mee.Timer_text.text);
	}

	[Fact]
	public void ArrowPanelScrollsItsTextureWithTime () {
		Game.Start ();
		Game.Run ("wait 0.5");
		// The texture's x offset equals the time in seconds, one unit per second.
		Assert.Equal (Time.time, Game.Find ("road").GetComponent<Renderer> ().material.mainTextureOffset.x, 4);
	}

	[Fact]
	public void AchievementsFollowTheCompletedLevelsAndTheCars () {
		var output = Game.Start ();
		Game.Run ("wait 0.1");
		PlayerPrefs.SetInt (gameEnum.lvlCompletecount, 1);
		GSConfig.checkAchievments ();
		Assert.Contains ("UnlockAchievement " + GSConfig.ACH_1 + "\n", output.ToString ());
		PlayerPrefs.SetInt (gameEnum.lvlCompletecount, 3);
		foreach (string car in new[] { gameEnum.car1, gameEnum.car2, gameEnum.car3, gameEnum.car4, gameEnum.car5 }) PlayerPrefs.SetString (car, "true");
		// Clearing the captured output lets the next check demand exactly these two unlocks, in
		// this order.
		output.GetStringBuilder ().Clear ();
		GSConfig.checkAchievments ();
		Assert.Equal ("UnlockAchievement " + GSConfig.ACH_1 + "\nUnlockAchievement " + GSConfig.ACH_2 + "\n", output.ToString ());
		// The sixth car is what adds ACH_5 on top of the earlier ones.
		PlayerPrefs.SetString (gameEnum.car6, "true");
		GSConfig.checkAchievments ();
		Assert.Contains ("UnlockAchievement " + GSConfig.ACH_5 + "\n", output.ToString ());
	}

	[Fact]
	public void SignInMessageSetsTheFlag () {
		Game.Start ();
		Game.Run ("wait 0.1", "signin");
		Assert.True (GSConfig.isSignG);
	}

	[Fact]
	public void GuiFitKeepsTheArtSizeOnA1280WideScreen () {
		Game.Start ();
		// A 200 by 100 inset must come back the same size after the fit.
		new GameObject ("art").AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 200, 100);
		Rect fitted = GUIUtils.FindAndFit ("art").pixelInset;
		Assert.Equal (200, fitted.width, 3);
		Assert.Equal (100, fitted.height, 3);
	}
}
