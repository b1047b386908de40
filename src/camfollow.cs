/*
 * Runs one level's camera and in-game screens. Start spawns the chosen hero car, plays a first-run
 * help slideshow and parks every panel off-screen. Each frame, Update keeps the camera beside the
 * player and reads taps on the pause, task, mission-complete and share buttons, while OnGUI draws
 * the countdown. Static flags shared with carControlls, AllPaths and HighwayMenu decide which
 * panel is shown, so the order in which they are set matters. Start must run before the other
 * methods, because it fills the private GUITexture fields and sets mee.
 */
using UnityEngine;
using System.Collections;


public class camfollow : MonoBehaviour
{
	/// <summary>
	/// Transform that the camera tracks. Start fills it with the object tagged "Player", and its
	/// name "playerCrashed" switches Update into its crash handling.
	/// </summary>
	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	/// <summary>
	/// Used by Update as the rate at which the camera's rotation eases toward CamRef's rotation.
	/// </summary>
	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	public Vector3 camlookAt;
	public Vector3 camoffSet;
	/// <summary>
	/// Set once the crash branch in Update has run, so that the try-again coroutine and the
	/// rigidbody freeze happen only once.
	/// </summary>
	public bool stopthiscamera;
	public GameObject HeroCar;
	public Transform PlayerPosition ;
	/// <summary>
	/// Static handle to this instance, assigned in Start, so other code and the coroutines here can
	/// reach it.
	/// </summary>
	public static camfollow mee;
	/// <summary>
	/// Time.time at which the countdown began. OnGUI measures elapsed time from it.
	/// </summary>
	public static float startTime ;
	
	public static float restSeconds;
	public static int roundedRestSeconds;
	public static int displaySeconds;
	public static int displayMinutes;
	/// <summary>
	/// Length of the countdown in seconds. OnGUI subtracts the elapsed time from it.
	/// </summary>
	public static int countDownSeconds;
	/// <summary>
	/// Last formatted "mm:ss" text. OnGUI keeps the old value while a task is being assigned or the
	/// thief is dead, which freezes the clock on screen.
	/// </summary>
	public string texta;
	string Text2;
	
	public static int displayMinutes2 = 0;
	public static int displaySeconds2;
	/// <summary>
	/// True while the first-run help slideshow is playing.
	/// </summary>
	public static bool InHelp = true ;
	
	
	public GUIText Timer_text;
	
	public GUITexture levelfailBg;
	public GameObject TryagainHolder;
	public static bool gameInintro = true ;
	
	
	
	
	
	GUITexture ScoreGui,TimerGui,DistanceGui,SpeedGui,PauseBoard,Closebtn,PauseBg,PauseMoregames,PauseTryagain,PauseHome,pause_Sound;
	public GUITexture PauseGui;
	public GameObject PauseHolderr, HelpHolderr, TaskHolder;
	
	
	public static bool ShowHelp = true ;
	
	public static bool fromIngame;
	
	public static GUITexture BoosterGui;
	
	
	
	public AudioClip trafficSound;
	private GUITexture HelpGui,HelpGui2,HelpGui3,HelpGui4;
	
	/// <summary>
	/// True while the mission briefing panel is waiting for the player to pick chase or store.
	/// </summary>
	public static bool AssigingTask;
	
	public GUITexture Booster_Bar;
	/// <summary>
	/// Holds the booster bar's full inset height, read before Start collapses the bar to zero.
	/// </summary>
	public float BoosterWidth;
	
	
	GUITexture agent_gui,cop_gui,gametitle_gui,wanted_gui,chase_gui,store_gui;
	public GameObject PlayAreaButtons;
	public GUITexture transparentbg;
	
	GUITexture arrested_gui,fb_gui,Scorebox_gui,medal_gui;
	
	public GUIText AgentText;
	public GUIText copText;
	public GUIText RewardText,TimeBonusText;
	public GUIText CoinCollectionText;
	public GUIText TotalCoinsText;
	public GUIText RewardTextBox;
	GUITexture cash_gui,cash_gui2,cash_gui3,cash_gui4;
	
	
	/// <summary>
	/// Guards showMissionCompleted, so the reward is counted and saved only once.
	/// </summary>
	public static bool missionCompleteShowed ;
	
	
	public GameObject aireffect;
	
	public GUIStyle myStyle;
	
	public GameObject CamRef;

	bool GameStartNow ;

	/// <summary>
	/// Set by the missionCompleted coroutine. Update stops starting that coroutine once it is set.
	/// </summary>
	public static bool showCompletonce;

	/// <summary>
	/// Becomes true half a second after the mission-complete panel opens. Update ignores the chase
	/// button until then.
	/// </summary>
	bool clicknow;
	
	void Start() {

		HighwayMenu.callstore = false;
		HighwayMenu.runnRotation = true;

		// Reads the bar's full height into BoosterWidth, then sets the inset height to 0 so the
		// bar starts empty.
		Booster_Bar = GUIUtils.FindAndFit ("booster_bar");

		print ("booster width :" + Booster_Bar.pixelInset.width);
		BoosterWidth = Booster_Bar.pixelInset.height;
		Booster_Bar.pixelInset = new Rect (Booster_Bar.pixelInset.x,Booster_Bar.pixelInset.y, Booster_Bar.pixelInset.width,0);

		
		
		
		audio.Play ();
		
		HelpGui = GUIUtils.FindAndFit ("help");
		HelpGui2 = GUIUtils.FindAndFit ("help2");
		HelpGui3 = GUIUtils.FindAndFit ("help3");
		HelpGui4 = GUIUtils.FindAndFit ("help4");

		
		BoosterGui = GUIUtils.FindAndFit ("booster");
		
		BoosterGui.enabled = false;
		GetComponent<AudioSource>().volume = 0;
		// Counts plays in PlayerPrefs. The count equals 1 only on the first launch, and only then
		// does the help slideshow run.
		PlayerPrefs.SetInt(gameEnum.Noofplays, PlayerPrefs.GetInt(gameEnum.Noofplays) + 1);
		
		if (PlayerPrefs.GetInt(gameEnum.Noofplays) == 1 )
		{
			ShowHelp = false;
			InHelp = true;		
			AllPaths.mee.skip_gui.enabled = false;
			
			HelpHolderr.SetActive (true);
			// Each help card slides in to x 0.2 and later slides out to x -1.2. Cards change at
			// 3.5 s, 7 s and 10.8 s, and the last leaves at 13 s.
			iTween.MoveTo (HelpGui.gameObject, iTween.Hash ("x", 0.2f, "time", 1, "delay", .5f));
			iTween.MoveTo (HelpGui.gameObject, iTween.Hash ("x", -1.2f, "time", 2, "delay", 3.5f));
			iTween.MoveTo (HelpGui2.gameObject, iTween.Hash ("x", 0.2f, "time", 1, "delay", 3.5f));
			iTween.MoveTo (HelpGui2.gameObject, iTween.Hash ("x", -1.2f, "time", 2, "delay", 7f));
			
			iTween.MoveTo (HelpGui3.gameObject, iTween.Hash ("x", 0.2f, "time", 1, "delay", 7f));
			iTween.MoveTo (HelpGui3.gameObject, iTween.Hash ("x", -1.2f, "time", 2, "delay", 10.8f));
			
			iTween.MoveTo (HelpGui4.gameObject, iTween.Hash ("x", 0.2f, "time", 1, "delay", 10.8f));
			iTween.MoveTo (HelpGui4.gameObject, iTween.Hash ("x", -1.2f, "time", 2, "delay", 13f));
			
			// This extra tween starts at 11.5 s and lasts 2 s, so completetween is called at about
			// 13.5 s, after the fourth card has started leaving.
			iTween.MoveTo (HelpGui.gameObject, iTween.Hash ("x", -1.2f, "time", 2, "delay", 11.5f, "onComplete", "completetween", "onCompleteTarget", gameObject));
			
		}
		
		else
		{
			
			InHelp = false;
			
			HelpHolderr.SetActive (false);
			// Skips the slideshow and goes straight to the post-help setup.
			completetween ();
		}
		
		
		
		
		
		enemycarMovement.InboostHited = false;
		
		camfollow.displayMinutes2 = 0;
		
		CamRef= GameObject.Find ("camreff");
		
		
		PathChanger.TracksCalledtimes = 0;
		
		levelfailBg = GUIUtils.FindAndFit("LevelfailBg");
		TryagainHolder.SetActive(false);
		mee = this;
		// Starts the countdown from the current time.
		ResetTimer();
		
		stopthiscamera = false;
		
		// Loads the car prefab whose resource name ends in the selected car number, for example
		// "HeroCar2" for number 2, and places it at PlayerPosition.
		HeroCar = Instantiate(Resources.Load("HeroCar" + HighwayMenu.PoliceCarNumber))as GameObject;
		
		HeroCar.transform.position = PlayerPosition.position;
		
		
		print ("coimng in cameraa" + 2);
		// The follow target is looked up by the "Player" tag, not taken from HeroCar.
		target = GameObject.FindGameObjectWithTag("Player").transform;
		
	
		
		
		aireffect.SetActive(false);
		
		
		ScoreGui = GUIUtils.FindAndFit ("SCORE_gui");
		TimerGui = GUIUtils.FindAndFit ("TimerGui");
		DistanceGui = GUIUtils.FindAndFit ("DistanceGui");
		
		
		
		PauseGui = GUIUtils.FindAndFit ("pausegui");
		PauseBoard = GUIUtils.FindAndFit ("PAUSE_board");
		Closebtn = GUIUtils.FindAndFit ("closebtn");
		PauseBg = GUIUtils.FindAndFit ("pausebg");
		pause_Sound = GUIUtils.FindAndFit ("options_Sound");
		PauseMoregames = GUIUtils.FindAndFit ("pause moregames");
		PauseHome = GUIUtils.FindAndFit ("pausehome");
		PauseTryagain = GUIUtils.FindAndFit ("pausetryagain");
		PauseHolderr.SetActive (false);
		
		
		GetComponent<AudioSource>().volume = .4f;
		
		agent_gui = GUIUtils.FindAndFit ("agent_gui");
		cop_gui = GUIUtils.FindAndFit ("cop_gui");
		gametitle_gui = GUIUtils.FindAndFit ("gametitle_gui");
		wanted_gui = GUIUtils.FindAndFit ("wanted_gui");
		chase_gui = GUIUtils.FindAndFit ("chase_gui");
		store_gui = GUIUtils.FindAndFit ("store_gui");
		
		
		
		
		
		arrested_gui = GUIUtils.FindAndFit ("arrested_gui");
		fb_gui = GUIUtils.FindAndFit ("fb_gui");
		Scorebox_gui = GUIUtils.FindAndFit ("Scorebox_gui");
		medal_gui = GUIUtils.FindAndFit ("medal_gui");
		
		cash_gui = GUIUtils.FindAndFit ("cash_gui");
		cash_gui2 = GUIUtils.FindAndFit ("cash_gui2");
		cash_gui3 = GUIUtils.FindAndFit ("cash_gui3");
		cash_gui4 = GUIUtils.FindAndFit ("cash_gui4");
		
		// Font sizes scale with screen width using integer division. At 1280 px wide this gives 40
		// here and 32 for the /40 texts.
		RewardTextBox.fontSize = Screen.width/32;
		
		CoinCollectionText.fontSize = Screen.width/40;
		
		TimeBonusText.fontSize = Screen.width/40;
		RewardText.fontSize = Screen.width/40;
		TotalCoinsText.fontSize = Screen.width/40;
		
		AgentText.fontSize = Screen.width/45;
		
		iTween.FadeTo (copText.gameObject, iTween.Hash ("alpha", 0, "time", .6));
		// Snaps every briefing and result panel off-screen and hides their texts. Later these
		// panels are tweened in from these positions.
		resettasker ();
		resetMission ();
		
		PlayAreaButtons.SetActive (false);
	}
	
	/// <summary>
	/// Ends the help phase: it restores normal time, hides the help cards and turns the skip button
	/// back on.
	/// </summary>
	void completetween () {
		
		enemycars.mee.runOnce = true ;
		
		InHelp = false;
		Time.timeScale = 1;
		HelpHolderr.SetActive (false);
		// Turns off this component and turns on wpobstacle on the same object.
		GetComponent<camfollow>().enabled = false;
		GetComponent<wpobstacle>().enabled = true;
		
		AllPaths.mee.skip_gui.enabled = true;
		
		
		// If the skip button is still enabled after 7.5 s, the first agent call is made.
		StartCoroutine (callingAgent (7.5f));
		
		
	}
	
	/// <summary>
	/// The skip button's enabled flag tells whether the first agent call is still pending. Calling
	/// the agent disables the button, so the call happens at most once on this path.
	/// </summary>
	IEnumerator callingAgent (float delay) {
		yield return  new WaitForSeconds (delay);
		
		if (AllPaths.mee.skip_gui.enabled)
		{
			AllPaths.mee.CallfirstAgent ();
			AllPaths.mee.skip_gui.enabled = false;
		}
		
		
	}
	
	/// <summary>
	/// Builds the mission-complete screen and pays out the reward. It adds the reward, a time bonus
	/// and the level's coins to the saved total, then submits that total to the leaderboard.
	/// </summary>
	void showMissionCompleted () {
		
		
		
		if (!missionCompleteShowed)
		{
			missionCompleteShowed = true;
			
			HighwayMenu.KilledTheifs++	;
			PlayAreaButtons.SetActive (false);
			iTween.FadeTo (AgentText.gameObject, iTween.Hash ("alpha", 1, "time", .6));
			iTween.FadeTo (copText.gameObject, iTween.Hash ("alpha", 0, "time", .6));
			copText.text = "";
			
			AgentText.fontSize = Screen.width/50;
			AgentText.text = "Well done! You did a great job. \n Wait for my next call";
			
			RewardText.text = "Reward           $" + HighwayMenu.RewardAmount;
			// The time bonus is 5 per second left on the clock. For example, 01:30 left gives 5 ×
			// 90 = 450. OnGUI stops updating these fields once the thief dies, so the bonus uses
			// the time of death.
			TimeBonusText.text = "Time Bonus       $" + ((5 * (displayMinutes * 60 + displaySeconds)));
			
			
			
			
			CoinCollectionText.text = "Coins Earned     $" + carControlls.mee.levelScore;
			
			
	
			
			HighwayMenu.HighWayTotalCoins += (HighwayMenu.RewardAmount + (5 * (displayMinutes * 60 + displaySeconds)) + carControlls.mee.levelScore);
			
			
			PlayerPrefs.SetInt(gameEnum.TotalCoins,HighwayMenu.HighWayTotalCoins);
			
			PlayerPrefs.Save ();
			
			BribeviaAdsManager.Instance.SubmitScore(AdIDs.LeaderBoardID, PlayerPrefs.GetInt(gameEnum.TotalCoins));
			
			print (HighwayMenu.RewardAmount +" :: "+ ((5 * (displayMinutes * 60 + displaySeconds)))+" :: "+ carControlls.mee.levelScore );
			
			// Counts the total display from 0 up to the saved total over 3 s, passing each value
			// to tweenOnUpdateCallBack.
			iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", PlayerPrefs.GetInt (gameEnum.TotalCoins), "time", 3f, "onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack",
				"easetype", iTween.EaseType.easeOutQuad));
			
			// Unlocks the chase button after a short delay, so the tap that ended the chase does
			// not also dismiss this screen.
			StartCoroutine ("clicknowLater");
			
			iTween.FadeTo (transparentbg.gameObject, iTween.Hash ("alpha", 0.5, "time", .2));
			iTween.MoveTo (agent_gui.gameObject, iTween.Hash ("y", .7240677, "time", .5));
			iTween.MoveTo (cop_gui.gameObject, iTween.Hash ("y", .006065369, "time", .8f));
			iTween.MoveTo (gametitle_gui.gameObject, iTween.Hash ("x", .03717041, "time", 1f));
			iTween.MoveTo (wanted_gui.gameObject, iTween.Hash ("x", .0005493164,"y", .25, "time", .5f));
			iTween.MoveTo (chase_gui.gameObject, iTween.Hash ("y", .05406952, "time", 2f));
			iTween.MoveTo (store_gui.gameObject, iTween.Hash ("y", .04406738, "time", 2.5f));
			RewardTextBox.text="$" + HighwayMenu.RewardAmount;
			iTween.MoveTo (RewardTextBox.gameObject, iTween.Hash ("x", 0.2871704,"y",.35, "time", .8f));
			
			iTween.FadeTo (RewardTextBox.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", .2));
			
			iTween.FadeTo (arrested_gui.gameObject, iTween.Hash ("alpha", 1, "time", 1));
			iTween.MoveTo (fb_gui.gameObject, iTween.Hash ("x", 0.2f,"y",0.05f, "time", 1.5f));
			iTween.MoveTo (Scorebox_gui.gameObject, iTween.Hash ("x", 0.4671631, "time", 1f));
			iTween.FadeTo (medal_gui.gameObject, iTween.Hash ("alpha", 1, "time", 1));
			
			iTween.MoveTo (cash_gui.gameObject, iTween.Hash ("x", 0.8771362, "time", 1));
			iTween.MoveTo (cash_gui2.gameObject, iTween.Hash ("x", 0.8771362, "time", 1));
			iTween.MoveTo (cash_gui3.gameObject, iTween.Hash ("x", 0.8771362, "time", 1));
			iTween.MoveTo (cash_gui4.gameObject, iTween.Hash ("x", 0.8771362, "time", 1));
			
			iTween.MoveTo (CoinCollectionText.gameObject, iTween.Hash ("x", .6071167, "time", 1));
			iTween.MoveTo (TotalCoinsText.gameObject, iTween.Hash ("x", .6071167, "time", 1));
			iTween.MoveTo (RewardText.gameObject, iTween.Hash ("x", .6071167, "time", .1f));
			iTween.MoveTo (TimeBonusText.gameObject, iTween.Hash ("x", .6071167, "time", 1));
			
			PlayerPrefs.SetInt (gameEnum.lvlCompletecount, PlayerPrefs.GetInt (gameEnum.lvlCompletecount, 0) + 1 );
			
			// Runs the achievement check 0.1 s later, after the completion count above has been
			// saved.
			Invoke ("callingachivements",.1f);
		}
	}

	void callingachivements () {

		GSConfig.checkAchievments ();
	}
	
	/// <summary>
	/// Resets the result screen instantly with zero-time tweens. It puts placeholder texts in place
	/// and moves the panels back outside the visible 0–1 range. The reward box alone eases back
	/// over 1.5 s.
	/// </summary>
	void resetMission () {
		iTween.FadeTo (AgentText.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		AgentText.text = "Well Done !! Mission Completed.";
		
		RewardText.text = "Reward           $5000 ";
		TimeBonusText.text = "Time Bonus       $1000 ";
		CoinCollectionText.text = "Coins Earned     $1000 ";
		TotalCoinsText.text = "Total            $1000 ";
		
		iTween.FadeTo (transparentbg.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		
		iTween.MoveTo (agent_gui.gameObject, iTween.Hash ("y", 1.06f, "time", 0));
		iTween.MoveTo (agent_gui.gameObject, iTween.Hash ("y", 1.06f, "time", 0));
		
		iTween.MoveTo (cop_gui.gameObject, iTween.Hash ("y", -0.59f, "time", 0));
		
		iTween.MoveTo (gametitle_gui.gameObject, iTween.Hash ("x", -0.83f, "time", 0));
		
		iTween.MoveTo (wanted_gui.gameObject, iTween.Hash ("x", 1.17f, "time", 0));
		
		iTween.MoveTo (chase_gui.gameObject, iTween.Hash ("y", -0.48f, "time", 0));
		
		iTween.MoveTo (store_gui.gameObject, iTween.Hash ("y", -0.48f, "time", 0));
		
		iTween.FadeTo (arrested_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		
		iTween.MoveTo (fb_gui.gameObject, iTween.Hash ("y", -0.22f, "time", 0));
		
		iTween.MoveTo (Scorebox_gui.gameObject, iTween.Hash ("x", 2, "time", 0));
		
		iTween.FadeTo (medal_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		
		iTween.MoveTo (cash_gui.gameObject, iTween.Hash ("x", 1.8771362, "time", 0));
		
		iTween.MoveTo (cash_gui2.gameObject, iTween.Hash ("x", 1.8771362, "time", 0));
		
		iTween.MoveTo (cash_gui3.gameObject, iTween.Hash ("x", 1.8771362, "time", 0));
		
		iTween.MoveTo (cash_gui4.gameObject, iTween.Hash ("x", 1.8771362, "time", 0));
		
		iTween.MoveTo (CoinCollectionText.gameObject, iTween.Hash ("x", 1.6071167, "time", 0));
		
		iTween.MoveTo (TotalCoinsText.gameObject, iTween.Hash ("x", 1.6071167, "time", 0));
		
		iTween.MoveTo (RewardText.gameObject, iTween.Hash ("x", 1.8771362, "time", 0));
		
		iTween.MoveTo (TimeBonusText.gameObject, iTween.Hash ("x", 1.6071167, "time", 0));
		
		iTween.MoveTo (RewardTextBox.gameObject, iTween.Hash ("x", 0.8, "y",0.3140717, "time", 1.5f));
		
		iTween.FadeTo (RewardTextBox.gameObject, iTween.Hash ("alpha", 0, "time", 0));
	}
	
	/// <summary>
	/// Shows the mission briefing. It sets AllPaths.ShowTheif, and that flag stops Update from
	/// calling this method again on later frames.
	/// </summary>
	void showtaskcontainers () {
		print ("coming again  ");
		
		
		AllPaths.ShowTheif = true;
		
		PlayAreaButtons.SetActive (false);
		iTween.FadeTo (AgentText.gameObject, iTween.Hash ("alpha", 1, "time", .6));
		AgentText.fontSize = Screen.width/65;
		// The long first briefing appears only when no thief has been caught yet. Later briefings
		// use a shorter text at a larger font.
		if (HighwayMenu.KilledTheifs == 0){
			AgentText.text = "The FBI most wanted terrorists are suspected \nto be in town.Chase them down - Dead or Alive. \nThey are threat to the nation.\n Best of Luck!";}
		else
		{
			AgentText.fontSize = Screen.width/50;
			AgentText.text = "Target Found! \n Trace the Terrorists and chase them to death !";
		}
		iTween.FadeTo (copText.gameObject, iTween.Hash ("alpha", 1, "time", .6));
		copText.fontSize = Screen.width/45;
		copText.text = "Ok Sir.";
		
		iTween.FadeTo (transparentbg.gameObject, iTween.Hash ("alpha", 0.5, "time", .2));
		
		
		iTween.MoveTo (agent_gui.gameObject, iTween.Hash ("y", .7240677, "time", .5));
		
		iTween.MoveTo (cop_gui.gameObject, iTween.Hash ("y", .006065369, "time", .8f));
		
		iTween.MoveTo (gametitle_gui.gameObject, iTween.Hash ("x", .03717041, "time", 1f));
		
		iTween.MoveTo (wanted_gui.gameObject, iTween.Hash ("x", .2971191, "time", 1.5f));
		
		iTween.MoveTo (chase_gui.gameObject, iTween.Hash ("y", .05406952, "time", 2f));
		
		iTween.MoveTo (store_gui.gameObject, iTween.Hash ("y", .04406738, "time", 2.5f));
		
		RewardTextBox.text="$" + HighwayMenu.RewardAmount;
		iTween.MoveTo (RewardTextBox.gameObject, iTween.Hash ("x", .6071167,"y",.32, "time", .5f));
		
		iTween.FadeTo (RewardTextBox.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", .1f));
		
	}
	
	/// <summary>
	/// Called by the ValueTo tween in showMissionCompleted with the current counted-up value.
	/// </summary>
	void tweenOnUpdateCallBack(int total)
	{
		
		TotalCoinsText.text = "Total            $"+ total;
		
	}
	
	/// <summary>
	/// Hides the briefing panel with zero-time tweens. Unlike resetMission, it leaves the
	/// result-screen items where they are.
	/// </summary>
	void resettasker () {
		
		RewardText.text = TimeBonusText.text = AgentText.text = "";
		
		iTween.FadeTo (copText.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		
		
		iTween.FadeTo (transparentbg.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		
		
		iTween.MoveTo (agent_gui.gameObject, iTween.Hash ("y", 1.06f, "time", 0));
		iTween.MoveTo (agent_gui.gameObject, iTween.Hash ("y", 1.06f, "time", 0));
		
		iTween.MoveTo (cop_gui.gameObject, iTween.Hash ("y", -0.59f, "time", 0));
		
		iTween.MoveTo (gametitle_gui.gameObject, iTween.Hash ("x", -0.83f, "time", 0));
		
		iTween.MoveTo (wanted_gui.gameObject, iTween.Hash ("x", 1.17f, "time", 0));
		
		iTween.MoveTo (chase_gui.gameObject, iTween.Hash ("y", -0.48f, "time", 0));
		
		iTween.MoveTo (store_gui.gameObject, iTween.Hash ("y", -0.48f, "time", 0));
		
		
		
		iTween.FadeTo (AgentText.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		
		iTween.MoveTo (RewardTextBox.gameObject, iTween.Hash ("x", 0.8, "y",0.3140717, "time", 1.5f));
		iTween.FadeTo (RewardTextBox.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		
		
		
	}
	
	
	
	/// <summary>
	/// Static, so other code can restart the countdown without a reference to this instance.
	/// </summary>
	public static void ResetTimer() {
		startTime = Time.time;
	}
	
	
	void OnGUI() 
	{ 
		
		myStyle.fontSize = Screen.width/45;
		
		// Remaining time is rounded up. For example, countDownSeconds 120 with 30.4 s elapsed
		// gives 89.6, which rounds to 90 and shows "01:30".
		var guiTime = (Time.time - startTime);
		
		restSeconds = (countDownSeconds) - guiTime;
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		if (!AssigingTask && !carControlls.TheifDied)
		{
			// Abs shows negative remaining time by its size. For example, -5 gives -5 % 60 = -5,
			// which is shown as "00:05".
			displaySeconds = System.Math.Abs(roundedRestSeconds % 60);
			displayMinutes = System.Math.Abs(roundedRestSeconds / 60);
			
			texta = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds); 
		}
		Timer_text.fontSize = Screen.width/35;
		Timer_text.text = texta;
	}
	
	void Update()
	{
		
		// Pause-menu buttons only respond while carControlls.Ispause is set. Each hit test uses
		// the button's screen rectangle against the mouse position.
		if (Input.GetMouseButtonDown (0) && carControlls.Ispause)
		{
			if (Closebtn.GetScreenRect ().Contains( Input.mousePosition ) )
			{
				print ("closeeee");
				
				carControlls.Ispause = false;
				// Time.timeScale has to go back to 1 here, because gameplay and timed tweens stay
				// frozen while it is 0.
				Time.timeScale = 1;
				HeroCar.GetComponent<AudioSource>().volume = .3f;
				
				PauseHolderr.SetActive (false);
				PlayAreaButtons.SetActive (true);
			}
			
			if (PauseHome.GetScreenRect ().Contains( Input.mousePosition ) )
			{
				Time.timeScale = 1 ;
				fromIngame = true;
				carControlls.Ispause = false;
				
				HeroCar.GetComponent<AudioSource>().volume = 0;
				
				HighwayMenu.runnRotation = false;
				
				// Both menu exits clear Loading.loadNow, store the target scene name in
				// Loading.levelName, and then open the "loading" scene.
				Loading.loadNow = false;
				
				Loading.levelName = "Menu";
				Application.LoadLevel ("loading");
				
				
				
				print ("pauseHome");
				
			}
			if (PauseTryagain.GetScreenRect ().Contains( Input.mousePosition ) )
			{
				Time.timeScale = 1;
				carControlls.Ispause = false ;
				Loading.loadNow = false ;
				
				Loading.levelName= "MainGame";
				
				Application.LoadLevel ("loading");
			}
			
			if (PauseMoregames.GetScreenRect ().Contains( Input.mousePosition ) )
			{
				
				BribeviaAdsManager.Instance.ShowMoreGames();
				
				
			}
		}
		if (target && target.name != "playerCrashed") 
		{
			
			// The camera sits 12 units behind the target on x and takes y and z from CamRef.
			// Rotation eases toward CamRef by deltaTime × heightDamping each frame, about 0.033 of
			// the gap at 60 fps with the default of 2.
			transform.position =  new Vector3( target.position.x - 12 , CamRef.transform.position.y, CamRef.transform.position.z) ; 
			
			transform.rotation = Quaternion.Slerp(transform.rotation, CamRef.transform.rotation, Time.deltaTime * heightDamping);
			
			
		}
		
		else if (target.name == "playerCrashed" && !stopthiscamera)
		{
			// On the first frame the player counts as crashed, this branch starts the try-again
			// sequence, freezes the car's position and rotation, and turns on the car camera.
			StartCoroutine (tryagainshow ());
			stopthiscamera = true ;
			HeroCar.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePosition;
			HeroCar.gameObject.rigidbody.constraints |= RigidbodyConstraints.FreezeRotation;
			carControlls.mee.CarCam_obj.SetActive (true);
			
		}
		
		
		// Opens the briefing while a task is being assigned and the thief is not yet shown. It
		// also resets wpobstacle's waypoint progress so the route starts from waypoint 0.
		if (target.name != "playerCrashed" && AssigingTask && !AllPaths.ShowTheif)
		{
			showtaskcontainers ();
			wpobstacle.mee.targetwaypoint = 0 ;
			wpobstacle.mee.isstart = true ;
			wpobstacle.mee.count = 0 ;
		}
		
		// The coroutine waits 2 s before it sets showCompletonce.
		if (target.name != "playerCrashed" && carControlls.TheifDied && !showCompletonce)
		{
			StartCoroutine ("missionCompleted");
		}
		
		
		// Store button during a briefing: it sets callstore and returns to the menu through the
		// loading scene.
		if (Input.GetMouseButtonDown (0) && AssigingTask)
		{
			if (store_gui.GetScreenRect ().Contains( Input.mousePosition ) )
			{
				HighwayMenu.callstore = true;
				resettasker ();
				
				AssigingTask = false ;
				Loading.loadNow = false;
				Loading.levelName = "Menu";
				Application.LoadLevel ("loading");
			}
			
			
		}
		// Chase button during a briefing: it plays the engine-start clip, closes the briefing and
		// schedules the siren through playCarSound.
		if (Input.GetMouseButtonDown (0) && AssigingTask)
		{
			if( chase_gui.GetScreenRect().Contains( Input.mousePosition )  )
			{
				
				AllPaths.mee.soundHolder2.GetComponent<AudioSource>().volume = .2f;
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.carenginestart;
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot (AllPaths.mee.carenginestart);
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = .8f;
				
				GetComponent<AudioSource>().volume = .2f;
				
				StartCoroutine ("playCarSound");
				resettasker ();
				AssigingTask = false ;
				
				
				BribeviaAdsManager.Instance.ShowAd(GameState.LEVEL_START); 
				
				
			}
		}
		
		if (Input.GetMouseButtonDown (0) && carControlls.TheifDied)
		{
			if (store_gui.GetScreenRect ().Contains( Input.mousePosition ) )
			{
				HighwayMenu.callstore = true ;
				resettasker ();
				AssigingTask = false ;
				Loading.loadNow = false;
				Loading.levelName = "Menu";
				Application.LoadLevel ("loading");
			}
			
		}
		
		// The share button is tested on every tap, whatever state the game is in.
		if (Input.GetMouseButtonDown (0))
		{
			if (fb_gui.GetScreenRect ().Contains( Input.mousePosition ) )
			{
				BribeviaAdsManager.Instance.FBShare();
				print ("********** share on fb");
				
			}
		}
		
		
		
		// Chase button on the result screen, accepted only once clicknow is set. It hides the
		// caught thief, clears TheifDied, gives control back to the car and asks for a new thief 5
		// s later.
		if (Input.GetMouseButtonDown (0) && carControlls.TheifDied)
		{
			if( chase_gui.GetScreenRect().Contains( Input.mousePosition ) && clicknow  )
			{
				
				mee.GetComponent<AudioSource>().volume = .6f;
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.sierene;
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().Play ();
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = .8f;
				carControlls.mee.GetComponent<AudioSource>().volume = .2f;
				AllPaths.mee.soundHolder2.GetComponent<AudioSource>().volume = 0;
				// The caught thief is picked from AllPaths.Thiefs_go by the shared index
				// AllPaths.thiefIndex.
				AllPaths.mee.Thiefs_go[AllPaths.thiefIndex].SetActive (false);
				
				carControlls.TheifDied = false;
				resetMission ();
				AssigingTask = false ;
				
				PlayAreaButtons.SetActive (true);
				HeroCar.GetComponent<carControlls>().enabled = true;
				carControlls.mee.thiefCamera.SetActive (false);
				
				StartCoroutine ("callingNewTheif");
				
				//take the ad call
				
				BribeviaAdsManager.Instance.ShowAd(GameState.LEVEL_START); 
				
			}
		}
	}
	
	/// <summary>
	/// The 2 s wait lets the capture play out before the police-and-thief object at the same shared
	/// index is hidden and the results appear.
	/// </summary>
	IEnumerator missionCompleted () {
		yield return new WaitForSeconds (2);
		
		AllPaths.mee.policentheif_go[AllPaths.thiefIndex].SetActive (false);
		
		showCompletonce = true;
		showMissionCompleted ();
	}
	
	/// <summary>
	/// Raises this object's volume at 3.5 s. At 5.5 s it lowers the hero car and starts the siren
	/// on the second sound holder.
	/// </summary>
	IEnumerator playCarSound () {
		
		
		
		yield return new WaitForSeconds (3.5f);
		
		GetComponent<AudioSource>().volume = .6f;
		
		yield return new WaitForSeconds (2f);
		
		HeroCar.GetComponent<AudioSource>().volume = .2f;
		AllPaths.mee.soundHolder2.GetComponent<AudioSource>().clip = AllPaths.mee.sierene;
		AllPaths.mee.soundHolder2.GetComponent<AudioSource>().Play ();
		AllPaths.mee.soundHolder2.GetComponent<AudioSource>().volume = .3f;
		
		
		
	}
	IEnumerator callingNewTheif () {
		yield return new WaitForSeconds (5f);
		AllPaths.mee.CallTheNewTheif ();
	}
	
	
	IEnumerator clicknowLater () {
		yield return new WaitForSeconds (.5f);
		clicknow = true;
	}
	
	/// <summary>
	/// After 2 s it shows the try-again panel and deactivates this camera's GameObject, which stops
	/// Update. It also swaps to the level-up clip, mutes the other car and ambient sources, and
	/// schedules the level-over ad 1.3 s later.
	/// </summary>
	IEnumerator tryagainshow()
	{
		yield return new WaitForSeconds (2);
		TryagainHolder.SetActive (true);
		
		
		gameObject.SetActive (false);
		mee.GetComponent<AudioSource>().volume = 0;
		AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.levelup;
		AllPaths.mee.soundHolder1.GetComponent<AudioSource>().Play ();
		AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = .8f;
		
		carControlls.mee.GetComponent<AudioSource>().volume = 0;
		AllPaths.mee.soundHolder2.GetComponent<AudioSource>().volume = 0;
		Invoke ("callLevelOverAd",1.3f);
	}
	
	void callLevelOverAd () {
		
		BribeviaAdsManager.Instance.ShowAd(GameState.LEVEL_OVER); 
		
	}
	
	/// <summary>
	/// Sets the same one-shot flag that the crash branch in Update checks, but only after a
	/// one-second wait.
	/// </summary>
	IEnumerator stopcamera()
	{
		yield return new WaitForSeconds (1);
		stopthiscamera = true;
	}
	
	
}
