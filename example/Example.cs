// The host's part that Unity plays in the game: builds the MainGame, loading and Menu scenes and the
// HeroCar prefabs, runs frames and reads typed commands (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the game without Unity. Main registers the scene builders and the hero prefabs, loads
/// MainGame, then passes each typed line to Run until input ends or quit is typed.
/// </summary>
public static class Example {

	static void Main (string[] args) {
		// The first argument, if given, is parsed as an int and becomes the police car number;
		// with no argument it is 0, and an argument that is not a number throws before anything is
		// built.
		Start (args.Length > 0 ? int.Parse (args[0]) : 0);
		string line;
		// The loop body is empty because Run does all the work; it stops at end of input or when
		// Run returns false.
		while ((line = Console.ReadLine ()) != null && Run (line)) { }
		// Prefs are written only here, after the loop ends normally, so an exception thrown
		// earlier means nothing from the session is saved.
		PlayerPrefs.Save ();
	}

	// The police car number is what the menu, not among these sources, would have chosen.
	public static void Start (int policeCarNumber) {
		// Scene builders must be registered before LoadLevel, which calls levels[name] directly
		// and throws for a name that was never added.
		Host.levels["MainGame"] = MainGame;
		Host.levels["loading"] = () => new GameObject ("Loading").AddComponent<Loading> ();
		Host.levels["Menu"] = () => new GameObject ("HighwayMenu").AddComponent<HighwayMenu> ();
		// Makes six prefabs, HeroCar0 to HeroCar5. The name is declared inside the loop, so each
		// lambda keeps its own value and builds a fresh car whenever it is called.
		for (int i = 0; i < 6; i++) {
			string name = "HeroCar" + i;
			Host.prefabs[name] = new Prefab { build = () => HeroCar (name) };
		}
		// This is set before any frame runs, so scripts made by MainGame already see the chosen
		// number when their Start is called.
		HighwayMenu.PoliceCarNumber = policeCarNumber;
		// Builds the MainGame objects at once but runs no frame; the first Start and Update calls
		// come with the first wait, tap or hold.
		Host.LoadLevel ("MainGame");
	}

	public static bool Run (string line) {
		// Splits only at the first space into the command and the rest. An empty line gives a
		// single empty word, which the empty case ignores.
		string[] word = line.Trim ().Split (' ', 2);
		// Every command except tap has its rest parsed as invariant-culture floats, so 12.5 reads
		// the same on any locale. Tap keeps its rest as an object name, which may contain spaces.
		// A command given too few numbers throws.
		float[] number = word.Length > 1 && word[0] != "tap" ? word[1].Split (' ').Select (n => float.Parse (n, CultureInfo.InvariantCulture)).ToArray () : null;
		switch (word[0]) {
		// wait 1.5 runs Math.Round(1.5 / 0.02) = 75 frames of 0.02 s each.
		case "wait": Host.Wait (number[0]); break;
		case "tap":
			// The button is found by name and tapped at the centre of its screen rectangle. For
			// example, skip_gui at (0.85, 0.05) with a 128 x 64 inset on 1280 x 720 covers x 1088
			// to 1216 and y 36 to 100, so the tap lands at (1152, 68).
			GameObject button = GameObject.Find (word[1]);
			// If no object has that name, or the object has no GUITexture, only a message is
			// printed and no frame runs.
			if (button == null || button.guiTexture == null) Console.WriteLine ("no button " + word[1]);
			else {
				Rect r = button.guiTexture.GetScreenRect ();
				Host.Tap (new Vector3 (r.x + r.width / 2, r.y + r.height / 2, 0));
			}
			break;
		// Presses at (640, 200) on the 1280 x 720 screen. The button stays held through later
		// frames until release.
		case "hold": Host.Hold (new Vector3 (Screen.width / 2, 200, 0)); break;
		// Only clears the held state; the change is seen when the next wait or tap runs a frame.
		case "release": Host.Release (); break;
		case "car": Car (number[0], number[1]); break;
		// Makes a 1 x 1 x 1 trigger box at y 0. The hero's OnTriggerEnter counts it once the two
		// boxes overlap.
		case "coin": Box ("coin", new Vector3 (number[0], 0, number[1]), new Vector3 (1, 1, 1), true).AddComponent<Coins> (); break;
		// Sends the sign-in message straight to GSConfig with an empty argument, so GSConfig must
		// exist in the current scene.
		case "signin": GameObject.Find ("GSConfig").SendMessage ("authenticationSucceededEvent", ""); break;
		case "show": Show (); break;
		case "quit": return false;
		case "": break;
		default: Console.WriteLine ("unknown command " + word[0]); break;
		}
		// Every command except quit keeps the read loop going.
		return true;
	}

	static void Show () {
		Console.WriteLine ("level " + Host.level + ", time " + Time.time.ToString ("F2"));
		// Objects that are inactive, or sit under an inactive parent, are left out of every list
		// below.
		var shown = Host.objects.Where (g => g.activeInHierarchy);
		// A text counts as shown only if it is enabled, not fully transparent and not empty, and
		// its anchor lies in the 0 to 1 viewport. With width and height 0, OnScreen tests the
		// point alone. Newlines become " / " so each text prints on one line.
		foreach (GUIText t in shown.Select (g => g.GetComponent<GUIText> ()).Where (t => t && t.enabled && t.color.a > 0 && !string.IsNullOrEmpty (t.text) && OnScreen (t.transform.position.x, t.transform.position.y, 0, 0)))
			Console.WriteLine ("text " + t.name + ": " + t.text.Replace ("\n", " / "));
		// Leaves out transparentbg by name, and any button whose inset height is zero or negative.
		var buttons = shown.Select (g => g.guiTexture).Where (b => b && b.enabled && b.color.a > 0 && b.pixelInset.height > 0 && b.name != "transparentbg");
		// Turns the pixel rectangle back into viewport fractions for OnScreen. For example,
		// gametitle_gui at x -0.83 plus width 128 / 1280 = 0.1 reaches only -0.73, so it is not
		// listed.
		Console.WriteLine ("shows: " + string.Join (", ", buttons.Where (b => OnScreen (b.GetScreenRect ().x / Screen.width, b.GetScreenRect ().y / Screen.height, b.pixelInset.width / Screen.width, b.pixelInset.height / Screen.height)).Select (b => b.name)));
		// Statics outlive a scene load, so the level check keeps the hero lines to MainGame even
		// while camfollow.mee is still set.
		if (camfollow.mee && camfollow.mee.HeroCar && Host.level == "MainGame") {
			Console.WriteLine ("hero " + camfollow.mee.HeroCar.transform.position);
			// thiefIndex picks the current thief out of the five; its position is printed only
			// while it is active.
			GameObject thief = AllPaths.mee.Thiefs_go[AllPaths.thiefIndex];
			if (thief.activeSelf) Console.WriteLine ("thief " + thief.transform.position);
			// Matches by name, so every traffic car made with the car command is listed here too.
			foreach (GameObject cam in shown.Where (g => g.name.EndsWith ("Camera") || g.name == "CarCam" || g.name == "car"))
				Console.WriteLine (cam.name + " " + cam.transform.position + " facing " + cam.transform.rotation.eulerAngles);
		}
	}

	/// <summary>
	/// Returns true when the span from x to x + width overlaps (0, 1], and likewise for y. For
	/// example, x 0.95 with width 0.1 is on screen; x 1.01 is not.
	/// </summary>
	static bool OnScreen (float x, float y, float width, float height) {
		return x + width > 0 && x <= 1 && y + height > 0 && y <= 1;
	}

	/// <summary>
	/// Makes a named object with one box collider of the given full size. A trigger box gets
	/// OnTriggerEnter, and a solid box OnCollisionEnter, when the host finds it newly overlapping
	/// another box.
	/// </summary>
	static GameObject Box (string name, Vector3 at, Vector3 size, bool trigger) {
		GameObject g = new GameObject (name);
		g.transform.position = at;
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.size = size;
		box.isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// A solid 4 x 2 x 2 traffic car driven by enemycarMovement. Its Boosterpart starts disabled;
	/// carControlls turns it on when a boosted hero rams the car.
	/// </summary>
	static GameObject Car (float x, float z) {
		GameObject car = Box ("car", new Vector3 (x, 0, z), new Vector3 (4, 2, 2), false);
		car.AddComponent<Rigidbody> ();
		car.AddComponent<AudioSource> ();
		car.AddComponent<enemycarMovement> ();
		car.AddComponent<Boosterpart> ().enabled = false;
		return car;
	}

	/// <summary>
	/// Builds one hero car at the origin with the Player tag. Its carControlls starts disabled and
	/// its chase camera starts hidden.
	/// </summary>
	static GameObject HeroCar (string name) {
		GameObject car = Box (name, Vector3.zero, new Vector3 (4, 2, 2), false);
		car.tag = "Player";
		car.AddComponent<AudioSource> ();
		car.AddComponent<Rigidbody> ();
		carControlls control = car.AddComponent<carControlls> ();
		control.enabled = false;
		// CarCam sits 8 units back along x, the direction carControlls drives, and 3 units up; as
		// a child it follows the car.
		control.CarCam_obj = Child (car, "CarCam", -8, 3, 0);
		control.CarCam_obj.SetActive (false);
		return car;
	}

	static GameObject Child (GameObject parent, string name, float x, float y, float z) {
		GameObject g = new GameObject (name);
		// The offset is taken from the parent's current position, before the new object is
		// parented.
		g.transform.position = parent.transform.position + new Vector3 (x, y, z);
		g.transform.parent = parent.transform;
		return g;
	}

	// A blank 128 x 64 texture at a spot on the screen (0 to 1 from the bottom left).
	static GUITexture Button (GameObject holder, string name, float x, float y) {
		GUITexture t = Child (holder, name, 0, 0, 0).AddComponent<GUITexture> ();
		// The position is a viewport spot from 0 to 1, not a world point; GetScreenRect multiplies
		// it by the screen size.
		t.transform.position = new Vector3 (x, y, 0);
		// Every button gets the same 128 x 64 pixel inset, so its rectangle grows right and up
		// from its spot.
		t.pixelInset = new Rect (0, 0, 128, 64);
		return t;
	}

	static GUIText Text (GameObject holder, string name, float x, float y) {
		GUIText t = Child (holder, name, 0, 0, 0).AddComponent<GUIText> ();
		// Like Button, the position is a viewport spot; the text starts empty.
		t.transform.position = new Vector3 (x, y, 0);
		return t;
	}

	static GameObject Holder (string name) { return new GameObject (name); }

	/// <summary>
	/// Creates every object the MainGame scripts expect to find or be given: config, spawn markers,
	/// traffic holder, road, health bars, GUI holders with their buttons and texts, the main camera
	/// with its scripts, and five inactive thieves. No Start runs until the first frame, so the
	/// fields assigned at the end are in place by then.
	/// </summary>
	static void MainGame () {
		new GameObject ("GSConfig").AddComponent<GSConfig> ();
		GameObject place = new GameObject ("PlayerPosition");
		// The player spot, the first thief spot and the thieves below all share z 1.4.
		place.transform.position = new Vector3 (0, 0, 1.4f);
		new GameObject ("ThiefPosition0").transform.position = new Vector3 (0, 0, 1.4f);
		GameObject camRef = new GameObject ("camreff");
		camRef.transform.position = new Vector3 (0, 4, 1.4f);
		// Turned 90 degrees about y, then tilted 10 degrees about x.
		camRef.transform.rotation = Quaternion.Euler (10, 90, 0);
		new GameObject ("enemycars").AddComponent<enemycars> ();
		// AddComponent returns the Renderer, and its gameObject leads back to road so the second
		// component can be added.
		new GameObject ("road").AddComponent<Renderer> ().gameObject.AddComponent<ArrowPanelAnimation> ();
		for (int i = 1; i <= 2; i++) {
			GameObject bar = new GameObject ("health" + i);
			// Tagged Health1 so carControlls finds both bars on a ram; a z scale of 0.01977046 is
			// a full bar.
			bar.tag = "Health1";
			bar.transform.localScale = new Vector3 (1, 1, 0.01977046f);
		}
		GameObject root = Holder ("GUI");
		Button (root, "calling_gui", 0.45f, 0.59f);
		Button (root, "skip_gui", 0.85f, 0.05f);

		GameObject play = Holder ("PlayAreaButtons");
		Button (play, "pausegui", 0.88f, 0.88f);
		Button (play, "booster", 0.02f, 0.05f);
		Button (play, "booster_bar", 0.13f, 0.05f);
		Button (play, "SCORE_gui", 0.02f, 0.88f);
		Button (play, "TimerGui", 0.3f, 0.88f);
		Button (play, "DistanceGui", 0.6f, 0.88f);

		GameObject pause = Holder ("PauseHolderr");
		Button (pause, "pausebg", 0, 0);
		Button (pause, "PAUSE_board", 0.3f, 0.5f);
		Button (pause, "closebtn", 0.65f, 0.75f);
		Button (pause, "options_Sound", 0.2f, 0.3f);
		Button (pause, "pause moregames", 0.35f, 0.3f);
		Button (pause, "pausehome", 0.5f, 0.3f);
		Button (pause, "pausetryagain", 0.65f, 0.3f);

		GameObject help = Holder ("HelpHolderr");
		// All four help pages sit at x 1.2, past the right edge of the viewport, so Show does not
		// list them.
		foreach (string name in new[] { "help", "help2", "help3", "help4" }) Button (help, name, 1.2f, 0.4f);
		GameObject tryAgain = Holder ("TryagainHolder");
		Button (tryAgain, "LevelfailBg", 0.4f, 0.4f);

		GameObject task = Holder ("TaskHolder");
		// Several task items start outside the 0 to 1 viewport, such as agent_gui at y 1.06 and
		// cop_gui at y -0.59, so Show leaves them out.
		Button (task, "agent_gui", 0.05f, 1.06f);
		Button (task, "cop_gui", 0.75f, -0.59f);
		Button (task, "gametitle_gui", -0.83f, 0.9f);
		Button (task, "wanted_gui", 1.17f, 0.45f);
		Button (task, "chase_gui", 0.75f, -0.48f);
		Button (task, "store_gui", 0.55f, -0.48f);
		Button (task, "arrested_gui", 0.4f, 0.6f);
		Button (task, "fb_gui", 0.2f, -0.22f);
		Button (task, "Scorebox_gui", 2, 0.45f);
		Button (task, "medal_gui", 0.3f, 0.7f);
		// Makes cash_gui, cash_gui2, cash_gui3 and cash_gui4 at y 0.63, 0.56, 0.49 and 0.42.
		for (int i = 1; i <= 4; i++) Button (task, i == 1 ? "cash_gui" : "cash_gui" + i, 1.88f, 0.7f - i * 0.07f);

		GameObject cam = new GameObject ("Main Camera");
		cam.AddComponent<AudioSource> ();
		AllPaths paths = cam.AddComponent<AllPaths> ();
		camfollow follow = cam.AddComponent<camfollow> ();
		cam.AddComponent<wpobstacle> ();
		cam.AddComponent<multitouch> ();
		// carControlls finds this object by name in its Awake, so it must exist before any hero
		// prefab is built.
		GameObject thiefCamera = new GameObject ("thiefCamera");
		thiefCamera.transform.position = new Vector3 (90, 5, -8);
		thiefCamera.AddComponent<wpobstacle> ();

		paths.soundHolder1 = new GameObject ("soundHolder1");
		paths.soundHolder1.AddComponent<AudioSource> ();
		paths.soundHolder2 = new GameObject ("soundHolder2");
		paths.soundHolder2.AddComponent<AudioSource> ();
		// Five slots in each array, indexed by AllPaths.thiefIndex; carControlls and Show read the
		// current thief from Thiefs_go.
		paths.Thiefs_go = new GameObject[5];
		paths.policentheif_go = new GameObject[5];
		paths.theifbooster_go = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			GameObject thief = Box ("thief" + i, new Vector3 (0, 0, 1.4f), new Vector3 (4, 2, 2), true);
			thief.AddComponent<Rigidbody> ();
			thief.AddComponent<EnemyAi> ();
			thief.AddComponent<KillingThief> ();
			// Placed 6 units along x from the thief's spot. As a child it rides with the thief,
			// and its trigCheck flags traffic that enters it.
			GameObject ahead = Box ("trigger" + i, new Vector3 (6, 0, 1.4f), new Vector3 (4, 2, 2), true);
			ahead.transform.parent = thief.transform;
			ahead.AddComponent<trigCheck> ();
			paths.policentheif_go[i] = Child (thief, "policentheif" + i, 0, 0, 0);
			paths.theifbooster_go[i] = Child (thief, "theifbooster" + i, -2, 0, 0);
			paths.theifbooster_go[i].SetActive (false);
			// All five thieves start inactive, so Show prints no thief until one is switched on.
			thief.SetActive (false);
			paths.Thiefs_go[i] = thief;
		}

		// These fields are set after camfollow is added but before any frame, so its Start already
		// sees them.
		follow.PlayerPosition = place.transform;
		follow.PlayAreaButtons = play;
		follow.PauseHolderr = pause;
		follow.HelpHolderr = help;
		follow.TryagainHolder = tryAgain;
		follow.TaskHolder = task;
		follow.aireffect = new GameObject ("aireffect");
		follow.myStyle = new GUIStyle ();
		// transparentbg is made under TaskHolder but left out of Show's button list by name.
		follow.transparentbg = Button (task, "transparentbg", 0, 0);
		// Timer_text hangs under the GUI holder; the other texts sit under TaskHolder.
		follow.Timer_text = Text (root, "Timer_text", 0.32f, 0.95f);
		follow.AgentText = Text (task, "AgentText", 0.2f, 0.85f);
		follow.copText = Text (task, "copText", 0.55f, 0.2f);
		follow.RewardText = Text (task, "RewardText", 1.6f, 0.62f);
		follow.TimeBonusText = Text (task, "TimeBonusText", 1.6f, 0.55f);
		follow.CoinCollectionText = Text (task, "CoinCollectionText", 1.6f, 0.48f);
		follow.TotalCoinsText = Text (task, "TotalCoinsText", 1.6f, 0.41f);
		follow.RewardTextBox = Text (task, "RewardTextBox", 0.8f, 0.31f);
	}
}
