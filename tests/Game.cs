using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Game {

	static Dictionary<FieldInfo, object> firstValues;

	// Starts the example's MainGame as a fresh process would: the scripts' statics at their first
	// values, no saved progress but a play before this one unless firstPlay.
	public static StringWriter Start (bool firstPlay = false, int policeCar = 0, int savedCoins = 0) {
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "police-chase-tests.txt");
		File.Delete (PlayerPrefs.path);
		PlayerPrefs.Reload ();
		if (!firstPlay) PlayerPrefs.SetInt (gameEnum.Noofplays, 1);
		if (firstValues == null) {
			firstValues = new Dictionary<FieldInfo, object> ();
			foreach (Type type in typeof (AllPaths).Assembly.GetTypes ())
				if (!type.ContainsGenericParameters)
					foreach (FieldInfo f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly) firstValues[f] = f.GetValue (null);
		}
		foreach (KeyValuePair<FieldInfo, object> first in firstValues)
			first.Key.SetValue (null, first.Value is Array ? ((Array)first.Value).Clone () : first.Value);
		// What HighwayMenu's initializer reads at a process's start.
		PlayerPrefs.SetInt (gameEnum.TotalCoins, savedCoins);
		HighwayMenu.HighWayTotalCoins = savedCoins;
		Time.timeScale = 1;
		Host.Release ();
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Example.Start (policeCar);
		return output;
	}

	public static void Run (params string[] commands) {
		foreach (string command in commands) Example.Run (command);
	}

	// Skip, accept the call: the briefing shows.
	public static void ToBriefing () { Run ("wait 1", "tap skip_gui", "wait 1", "tap calling_gui", "wait 1"); }

	// Chase from the briefing, until runtheif has handed over the car.
	public static void ToChase () {
		ToBriefing ();
		Run ("tap chase_gui", "wait 6");
	}

	// Runs frames until the condition holds, for at most the given seconds.
	public static void Until (Func<bool> condition, float seconds) {
		for (float waited = 0; waited < seconds && !condition (); waited += Host.FrameTime) Host.Frame ();
		Assert.True (condition ());
	}

	// Holds the screen until the rams catch the thief, then waits for the reward screen.
	public static void Capture () {
		Run ("hold");
		Until (() => carControlls.TheifDied, 600);
		Run ("release", "wait 2.6");
	}

	public static GameObject Hero { get { return camfollow.mee.HeroCar; } }
	public static GameObject Thief { get { return AllPaths.mee.Thiefs_go[AllPaths.thiefIndex]; } }
	public static GameObject Find (string name) { return Host.objects.Find (g => g.name == name); }
}
