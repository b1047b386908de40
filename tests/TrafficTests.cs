/*
 * Checks traffic and speed changes during a chase: the thief leaving the lane of a car placed
 * ahead, the hero crashing into a car without the booster and then the try-again panel and
 * level-over ad, coins that light the booster and the speeds it sets for three seconds, and a
 * boosted hit that throws the other car aside. Cars and coins come from text commands at given x
 * and z.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

// Traffic and the thief's lane change, the crash, the booster and the boosted hit.
public class TrafficTests {

	/// <summary>
	/// Invariant culture keeps the decimal point a dot in the command; the new car is taken to be
	/// the last object registered.
	/// </summary>
	static GameObject CarAhead (GameObject of, float by) {
		Game.Run (string.Format (CultureInfo.InvariantCulture, "car {0} {1}", of.transform.position.x + by, of.transform.position.z));
		return Host.objects[Host.objects.Count - 1];
	}

	// Five coins in the lane light the booster; the hero drives up to them.
	static void LightBooster () {
		// Five coins in the hero's lane, z 1.4, between 20 and 40 ahead.
		foreach (int x in new[] { 20, 25, 30, 35, 40 }) Game.Run ("coin " + x + " 1.4");
		Game.ToChase ();
		Game.Run ("hold", "wait 1");
	}

	[Fact]
	public void ThiefMovesOutOfTheLaneOfACarAhead () {
		Game.Start ();
		Game.ToChase ();
		Game.Run ("hold", "wait 0.1");
		CarAhead (Game.Thief, 20);
		Game.Run ("wait 1.5");
		// From the hero's lane at z 1.4 the thief moves one lane over, into z −2.1 to 0.1.
		Assert.InRange (Game.Thief.transform.position.z, -2.1f, 0.1f);
		// From the rightmost lane a car ahead moves it one lane left, and no further.
		CarAhead (Game.Thief, 20);
		Game.Run ("wait 1.5");
		Assert.True (Game.Thief.transform.position.z < -2.6f);
		CarAhead (Game.Thief, 20);
		Game.Run ("wait 1.5");
		Assert.InRange (Game.Thief.transform.position.z, -2.1f, 0.1f);
	}

	[Fact]
	public void UnboostedHitCrashesThenShowsTryAgainAndTheLevelOverAd () {
		var output = Game.Start ();
		Game.ToChase ();
		Game.Run ("hold", "wait 0.1");
		CarAhead (Game.Hero, 10);
		// A crash renames the hero playerCrashed within a second.
		Game.Until (() => Game.Hero.name == "playerCrashed", 1);
		Game.Run ("wait 0.04");
		Assert.True (carControlls.mee.CarCam_obj.activeSelf);
		Assert.Equal (Vector3.zero, Game.Hero.rigidbody.velocity);
		Game.Run ("wait 1.9");
		// The try-again panel shows between 1.94 and 2.04 s after the crash, and the level-over ad
		// 1.34 s later still.
		Assert.False (camfollow.mee.TryagainHolder.activeSelf);
		Game.Run ("wait 0.1");
		Assert.True (camfollow.mee.TryagainHolder.activeSelf);
		Assert.DoesNotContain ("ShowAd LEVEL_OVER", output.ToString ());
		Game.Run ("wait 1.34");
		Assert.Contains ("ShowAd LEVEL_OVER", output.ToString ());
	}

	[Fact]
	public void CoinsLightTheBoosterThatATapRunsForThreeSeconds () {
		Game.Start ();
		LightBooster ();
		Assert.Equal (5, carControlls.mee.levelScore);
		Assert.True (camfollow.BoosterGui.enabled);
		// With the booster lit the thief runs 20 slower than the hero.
		Assert.Equal (Game.Hero.rigidbody.velocity.x - 20, Game.Thief.rigidbody.velocity.x);
		Game.Run ("tap booster", "wait 0.1");
		Assert.True (carControlls.BoosterIs);
		Assert.False (camfollow.BoosterGui.enabled);
		Assert.Equal (0, camfollow.mee.Booster_Bar.pixelInset.height);
		// The booster doubles the hero from 50 to 100 and sets the thief to 80, then after 3 s the
		// hero is back at 50.
		Assert.Equal (100, Game.Hero.rigidbody.velocity.x);
		Assert.Equal (80, Game.Thief.rigidbody.velocity.x);
		Game.Run ("wait 3");
		Assert.False (carControlls.BoosterIs);
		Assert.Equal (50, Game.Hero.rigidbody.velocity.x);
	}

	[Fact]
	public void BoostedHitThrowsTheCarThenLeavesItInactiveOnTheGround () {
		Game.Start ();
		LightBooster ();
		Game.Run ("tap booster");
		GameObject car = CarAhead (Game.Hero, 10);
		Game.Run ("wait 0.5");
		// A boosted hit throws the car above y 5 without crashing the hero; 2.3 s on it is
		// inactive on the ground, y 0.
		Assert.True (car.transform.position.y > 5);
		Assert.NotEqual ("playerCrashed", Game.Hero.name);
		Game.Run ("wait 1.8");
		Assert.False (car.activeSelf);
		Assert.Equal (0, car.transform.position.y);
	}
}
