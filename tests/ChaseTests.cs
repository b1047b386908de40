/*
 * Drives the MainGame scene through Game's helpers to check the end of a chase: the thief's speed
 * against the chosen police car and the hero, the capture that stops the hero and pays reward,
 * time bonus and coins into saved prefs and the leaderboard, a second call and reward screen after
 * chasing again, and the share request. Each test starts from Game.Start, which resets the
 * scripts' statics and saved prefs, then feeds timed commands and reads the console output it
 * captured.
 */
using UnityEngine;
using Xunit;

// The thief's speed, the capture and reward, chasing again and sharing.
public class ChaseTests {

	[Fact]
	public void CaptureShowsTheRewardAndSavesTheTotal () {
		// Starting with 100 saved coins makes the payout below add onto an existing total.
		var output = Game.Start (policeCar: 5, savedCoins: 100);
		// Two coins in the hero's lane, z 1.4, which is what makes Coins Earned read $2.
		Game.Run ("coin 30 1.4", "coin 50 1.4");
		Game.ToChase ();
		Game.Capture ();
		foreach (GameObject bar in GameObject.FindGameObjectsWithTag ("Health1")) Assert.True (bar.transform.localScale.z < 0.001f);
		Assert.Equal (Vector3.zero, Game.Hero.rigidbody.velocity);
		Assert.False (Game.Hero.GetComponent<carControlls> ().enabled);
		camfollow follow = camfollow.mee;
		// The bonus pays 5 per second left on the clock: with 01:20 showing, 5 × 80 = 400.
		int reward = HighwayMenu.RewardsToEarn[AllPaths.thiefIndex], bonus = 5 * (camfollow.displayMinutes * 60 + camfollow.displaySeconds);
		Assert.True (bonus > 0);
		Assert.Equal ("Reward           $" + reward, follow.RewardText.text);
		Assert.Equal ("Time Bonus       $" + bonus, follow.TimeBonusText.text);
		Assert.Equal ("Coins Earned     $2", follow.CoinCollectionText.text);
		// Saved 100, plus the thief's reward, the time bonus and the 2 coins.
		int total = 100 + reward + bonus + 2;
		Assert.Equal (total, PlayerPrefs.GetInt (gameEnum.TotalCoins));
		Assert.Contains ("SubmitScore " + AdIDs.LeaderBoardID + " " + total + "\n", output.ToString ());
		Assert.Equal (1, PlayerPrefs.GetInt (gameEnum.lvlCompletecount));
		Assert.Contains ("UnlockAchievement " + GSConfig.ACH_1 + "\n", output.ToString ());
		// The total line fills in later than the other reward lines, so it is read only after 2.5
		// s more.
		Game.Run ("wait 2.5");
		Assert.Equal ("Total            $" + total, follow.TotalCoinsText.text);
	}

	[Fact]
	public void ChaseAgainBringsTheNextCallAndTheNextRewardScreen () {
		Game.Start (policeCar: 5);
		Game.ToChase ();
		Game.Capture ();
		// After chasing again the next call has not come 10.4 s on; the later tap on calling_gui
		// shows it has by 11.2 s.
		Game.Run ("tap chase_gui", "wait 10.4");
		Assert.False (AllPaths.ShowTheif);
		Game.Run ("wait 0.8", "tap calling_gui", "wait 1");
		Assert.StartsWith ("Target Found!", camfollow.mee.AgentText.text);
		Game.Run ("tap chase_gui", "wait 4.5");
		Game.Capture ();
		// The completed count rises per capture: 1 after the first, 2 here.
		Assert.Equal (2, PlayerPrefs.GetInt (gameEnum.lvlCompletecount));
		Assert.StartsWith ("Well done!", camfollow.mee.AgentText.text);
		Assert.Equal (0.6071167f, camfollow.mee.RewardText.transform.position.x, 4);
	}

	[Fact]
	public void ShareOnTheRewardScreenAsksForTheShare () {
		var output = Game.Start (policeCar: 5);
		Game.ToChase ();
		Game.Capture ();
		Game.Run ("tap fb_gui");
		Assert.Contains ("FBShare\n", output.ToString ());
	}

	[Fact]
	public void ThiefSpeedFollowsThePoliceCarWhileTheHeroAccelerates () {
		// Per police car, the range the thief's speed may sit below the hero's: car 3 must be
		// between 2 and 1 slower.
		float[] slowest = { -1, -1.5f, -1.8f, -2, -2.2f, -2.5f }, fastest = { -0.2f, -0.5f, -0.8f, -1, -1.5f, -2 };
		for (int car = 0; car < 6; car++) {
			Game.Start (policeCar: car);
			Game.ToChase ();
			Game.Run ("hold", "wait 0.1");
			float ahead = Game.Thief.rigidbody.velocity.x - Game.Hero.rigidbody.velocity.x;
			// Half a second of hold has not been needed: 0.1 s already brings the hero to 50.
			Assert.Equal (50, Game.Hero.rigidbody.velocity.x);
			Assert.InRange (ahead, slowest[car], fastest[car]);
		}
	}

	[Fact]
	public void ThiefCatchesUpWhenBehindAndRunsOffWhenRammed () {
		Game.Start ();
		Game.ToChase ();
		Game.Run ("hold", "wait 0.1");
		carControlls.mee.hittingBack = true;
		Game.Run ("wait 0.02");
		// With hittingBack set and the hero at 50, the thief jumps to 58, 8 ahead.
		Assert.Equal (58, Game.Thief.rigidbody.velocity.x);
		Game.Thief.transform.position = Game.Hero.transform.position - new Vector3 (5, 0, 0);
		Game.Run ("wait 0.02");
		// Put 5 behind the hero, the thief goes to 62, 12 ahead, and its booster object shows.
		Assert.Equal (62, Game.Thief.rigidbody.velocity.x);
		Assert.True (AllPaths.mee.theifbooster_go[AllPaths.thiefIndex].activeSelf);
		// Behind again, in the next lane, once that catch-up has run its 5 s: this one runs 5 s too.
		Game.Run ("wait 5.1");
		Game.Thief.transform.position = Game.Hero.transform.position + new Vector3 (-0.5f, 0, -2.2f);
		Game.Run ("wait 0.3");
		Assert.Equal (Game.Hero.rigidbody.velocity.x + 12, Game.Thief.rigidbody.velocity.x);
	}
}
