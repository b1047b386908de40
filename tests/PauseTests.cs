/*
 * Checks the pause menu during a chase: pausing freezes the clock and both cars and swaps the play
 * buttons for the pause panel, close resumes, try again reloads MainGame through the loading
 * level, home goes to the menu, and more games asks the ad service, seen in the captured console.
 */
using UnityEngine;
using Xunit;

// The pause menu.
public class PauseTests {

	/// <summary>
	/// Holding for a second first puts the hero at speed, so the freeze and the resume can be told
	/// apart.
	/// </summary>
	static void Pause () {
		Game.ToChase ();
		Game.Run ("hold", "wait 1", "tap pausegui");
	}

	[Fact]
	public void PauseFreezesTheGameAndCloseResumesIt () {
		Game.Start ();
		Pause ();
		string clock = camfollow.mee.Timer_text.text;
		Vector3 hero = Game.Hero.transform.position, thief = Game.Thief.transform.position;
		Game.Run ("wait 2");
		Assert.True (carControlls.Ispause);
		Assert.True (camfollow.mee.PauseHolderr.activeSelf);
		Assert.False (camfollow.mee.PlayAreaButtons.activeSelf);
		Assert.Equal (clock, camfollow.mee.Timer_text.text);
		Assert.Equal (hero, Game.Hero.transform.position);
		Assert.Equal (thief, Game.Thief.transform.position);
		Game.Run ("tap closebtn", "wait 1.1");
		Assert.False (carControlls.Ispause);
		Assert.False (camfollow.mee.PauseHolderr.activeSelf);
		Assert.NotEqual (clock, camfollow.mee.Timer_text.text);
		// After 1.1 s resumed the hero, still held at about 50, must have gone more than 40
		// further.
		Assert.True (Game.Hero.transform.position.x > hero.x + 40);
	}

	[Fact]
	public void TryAgainLoadsAFreshMainGameThroughLoading () {
		Game.Start ();
		Pause ();
		Game.Run ("tap pausetryagain");
		Assert.Equal ("loading", Host.level);
		// Pausing had stopped time, so the reload must have put timeScale back to 1.
		Assert.Equal (1, Time.timeScale);
		Game.Run ("wait 0.1");
		Assert.Equal ("MainGame", Host.level);
		// Game.Start saves 1 play and the first load makes it 2, so the reload counts a third.
		Assert.Equal (3, PlayerPrefs.GetInt (gameEnum.Noofplays));
		Assert.False (Game.Find ("HelpHolderr").activeSelf);
		Assert.True (AllPaths.mee.skip_gui.enabled);
		Game.ToBriefing ();
		// Store still leaves for the menu from the reloaded scene's briefing.
		Game.Run ("tap store_gui", "wait 0.02");
		Assert.Equal ("Menu", Host.level);
	}

	[Fact]
	public void HomeLoadsTheMenuThroughLoading () {
		Game.Start ();
		Pause ();
		Game.Run ("tap pausehome");
		Assert.Equal ("loading", Host.level);
		Game.Run ("wait 0.02");
		Assert.Equal ("Menu", Host.level);
	}

	[Fact]
	public void MoreGamesAsksTheAdService () {
		var output = Game.Start ();
		Pause ();
		Game.Run ("tap pause moregames");
		Assert.Contains ("ShowMoreGames\n", output.ToString ());
	}
}
