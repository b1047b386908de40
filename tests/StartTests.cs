/*
 * Checks the start of MainGame: saved defaults written only for absent keys, the help that a first
 * play shows before the agent's call, the call's timing on later plays and after skip, the thief
 * and briefing that accepting the call brings, the thief camera and hand-over once the chase
 * starts, and the store's way to the menu. Times in the waits add up from the scene start, and
 * each test begins from Game.Start with one earlier play unless firstPlay is set.
 */
using UnityEngine;
using Xunit;

// Saved defaults, the scene start, skip, the call, the chase and the store.
public class StartTests {

	[Fact]
	public void SavedDefaultsFillAbsentKeysAndKeepPresentOnes () {
		Game.Start ();
		// Set before the first frame, so the scene's defaults must leave these values alone.
		PlayerPrefs.SetInt (gameEnum.TotalCoins, 120);
		PlayerPrefs.SetString (gameEnum.car1, "true");
		Game.Run ("wait 0.1");
		Assert.Equal (120, PlayerPrefs.GetInt (gameEnum.TotalCoins));
		Assert.Equal ("true", PlayerPrefs.GetString (gameEnum.car1));
		// Keys not yet saved get defaults: car0 owned, car7 not, nothing completed.
		Assert.Equal ("true", PlayerPrefs.GetString (gameEnum.car0));
		Assert.Equal ("false", PlayerPrefs.GetString (gameEnum.car7));
		Assert.Equal ("false", PlayerPrefs.GetString (gameEnum.DownloadedFree));
		Assert.Equal (0, PlayerPrefs.GetInt (gameEnum.lvlCompletecount));
	}

	[Fact]
	public void FirstPlayShowsTheHelpUntilTheTweenEndsItThenTheAgentCalls () {
		Game.Start (firstPlay: true);
		Game.Run ("wait 1.6");
		// A first play counts as play 1, where a later play reads 2.
		Assert.Equal (1, PlayerPrefs.GetInt (gameEnum.Noofplays));
		Assert.Equal (new Vector3 (0, 0, 1.4f), Game.Hero.transform.position);
		Assert.Equal (128, GameObject.Find ("calling_gui").guiTexture.pixelInset.width);
		// The four help panels slide in to x 0.2 one after another, at 1.6, 5.0, 8.5 and 12 s.
		Assert.Equal (0.2f, GameObject.Find ("help").transform.position.x, 3);
		Game.Run ("wait 3.4");
		Assert.Equal (0.2f, GameObject.Find ("help2").transform.position.x, 3);
		Game.Run ("wait 3.5");
		Assert.Equal (0.2f, GameObject.Find ("help3").transform.position.x, 3);
		Game.Run ("wait 3.5");
		Assert.Equal (0.2f, GameObject.Find ("help4").transform.position.x, 3);
		Game.Run ("wait 1.3");
		// Help ends between 13.3 and 13.6 s, hiding its holder and enabling skip again.
		Assert.True (camfollow.InHelp);
		Assert.False (AllPaths.mee.skip_gui.enabled);
		Game.Run ("wait 0.3");
		Assert.False (camfollow.InHelp);
		Assert.False (Game.Find ("HelpHolderr").activeSelf);
		Assert.True (AllPaths.mee.skip_gui.enabled);
		Game.Run ("wait 7.4");
		Assert.False (AllPaths.ShowTheif);
		Game.Run ("wait 0.2");
		// The call comes between 21 and 21.2 s, about 7.5 s after help ends, and disables skip.
		Assert.True (AllPaths.ShowTheif);
		Assert.False (AllPaths.mee.skip_gui.enabled);
	}

	[Fact]
	public void LaterPlayGoesStraightOnAndTheAgentCallsAfterSevenAndAHalfSeconds () {
		Game.Start ();
		Game.Run ("wait 0.1");
		Assert.Equal (2, PlayerPrefs.GetInt (gameEnum.Noofplays));
		Assert.False (Game.Find ("HelpHolderr").activeSelf);
		Assert.True (AllPaths.mee.skip_gui.enabled);
		// Without help the call comes between 7.5 and 7.7 s.
		Game.Run ("wait 7.4");
		Assert.False (AllPaths.ShowTheif);
		Game.Run ("wait 0.2");
		Assert.True (AllPaths.ShowTheif);
	}

	[Fact]
	public void SkipBringsTheCallAfterATenthOfASecond () {
		Game.Start ();
		Game.Run ("wait 1", "tap skip_gui");
		Assert.False (AllPaths.mee.skip_gui.enabled);
		Assert.False (AllPaths.ShowTheif);
		// Skipped at 1 s, the call shows within 0.12 s.
		Game.Run ("wait 0.12");
		Assert.True (AllPaths.ShowTheif);
	}

	[Fact]
	public void AcceptingTheCallPlacesTheThiefAndShowsTheBriefing () {
		Game.Start ();
		Game.ToBriefing ();
		Assert.True (Game.Thief.activeSelf);
		// Accepting places the thief 110 ahead in the hero's lane, z 1.4.
		Assert.Equal (new Vector3 (110, 0, 1.4f), Game.Thief.transform.position);
		// The briefing's reward is the table entry for the chosen thief.
		Assert.Equal (HighwayMenu.RewardsToEarn[AllPaths.thiefIndex], HighwayMenu.RewardAmount);
		camfollow follow = camfollow.mee;
		Assert.StartsWith ("The FBI most wanted", follow.AgentText.text);
		Assert.Equal (1, follow.AgentText.color.a);
		Assert.Equal ("$" + HighwayMenu.RewardAmount, follow.RewardTextBox.text);
	}

	[Fact]
	public void ChaseTurnsTheThiefCameraThenHandsOverTheCar () {
		var output = Game.Start ();
		Game.ToBriefing ();
		// The chase tap shows the level-start ad and, for the first second, the thief camera.
		Game.Run ("tap chase_gui", "wait 1");
		Assert.Contains ("ShowAd LEVEL_START", output.ToString ());
		GameObject thiefCamera = carControlls.mee.thiefCamera;
		Assert.True (thiefCamera.activeSelf);
		Vector3 facing = thiefCamera.transform.rotation.eulerAngles, wanted = Quaternion.LookRotation (Game.Thief.transform.position - thiefCamera.transform.position).eulerAngles;
		// The thief camera's yaw must match looking at the thief, to two places.
		Assert.Equal (wanted.y, facing.y, 2);
		Assert.False (camfollow.mee.PlayAreaButtons.activeSelf);
		Assert.False (Game.Hero.GetComponent<carControlls> ().enabled);
		Game.Run ("wait 3.1");
		// By 4.1 s the camera is off and the play buttons, the hero's control and the thief's AI
		// are on.
		Assert.True (camfollow.mee.PlayAreaButtons.activeSelf);
		Assert.True (Game.Hero.GetComponent<carControlls> ().enabled);
		Assert.True (Game.Thief.GetComponent<EnemyAi> ().enabled);
		Assert.False (thiefCamera.activeSelf);
	}

	[Fact]
	public void StoreOnTheBriefingGoesThroughLoadingToTheMenu () {
		Game.Start ();
		Game.ToBriefing ();
		Game.Run ("tap store_gui");
		// Store sets callstore, which passes through loading before the menu.
		Assert.True (HighwayMenu.callstore);
		Assert.Equal ("loading", Host.level);
		Game.Run ("wait 0.02");
		Assert.Equal ("Menu", Host.level);
	}
}
