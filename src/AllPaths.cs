/*
 * Runs the cycle of calling an agent, placing a thief and starting the chase, then resets it for
 * the next thief. The skip panel calls CallfirstAgent, whose callingAgent coroutine rings, slides
 * the call panel in and raises ShowTheif. Tapping that panel runs Enabletheif, which picks a thief
 * and places it ahead of the hero car. Update starts runtheif when ShowTheif is set while
 * camfollow.AssigingTask and carControlls.TheifDied are both false. CallTheNewTheif hides the
 * current thief and calls the agent again. State is shared through static flags and the static mee
 * instance.
 */
using UnityEngine;
using System.Collections;

public class AllPaths : MonoBehaviour {
	
	public GameObject StartPathh;
	public GameObject[] AllPaths_go;
	public GameObject[] PathTriggers_go;
	public GameObject[] P_go;
	/// <summary>
	/// Thiefs_go, policentheif_go and theifbooster_go are indexed by thiefIndex, which Enabletheif
	/// draws from 0 to 4, so each needs at least five entries.
	/// </summary>
	public GameObject[] Thiefs_go;
	public GameObject[] policentheif_go;
	public GameObject[] theifbooster_go;
	public GUIText oboxx,oboxx2,sppedtext;
	/// <summary>
	/// These flags are static and read by other classes. Start clears both so that values from an
	/// earlier scene do not carry over.
	/// </summary>
	public static bool ShowTheif = false;
	public static bool CamTargettoTheif = false;
	GUITexture calling_gui;
	
	//sounds
	public AudioClip tringSound;
	public AudioClip helicoptersound;
	public AudioClip taskSound;
	public AudioClip carenginestart;
	public AudioClip sierene;
	public AudioClip levelup;
	public AudioClip bighitting;
	public AudioClip smallhitting;
	public AudioClip dashhsound;
	public AudioClip scidsound;
	public GameObject soundHolder1;
	public GameObject soundHolder2;
	public GUITexture skip_gui;
	/// <summary>
	/// Index of the active thief, shared with EnemyAi; it keeps its value until Enabletheif draws
	/// again.
	/// </summary>
	public static int thiefIndex;
	
	public static AllPaths mee = null;

	
	// Use this for initialization
	void Start () {
		
		
		soundHolder2.GetComponent<AudioSource>().clip = helicoptersound;
		soundHolder2.GetComponent<AudioSource>().Play();
		soundHolder2.GetComponent<AudioSource>().volume = 0.8f;
		calling_gui = GUIUtils.FindAndFit("calling_gui");
		skip_gui = GUIUtils.FindAndFit("skip_gui");
		ShowTheif = false;
		CamTargettoTheif = false;
		
		mee = this;
		
		// Moves the call panel to y 5, out of view, at once (time 0). callingAgent later slides it
		// to y 0.59 over half a second.
		iTween.MoveTo(calling_gui.gameObject,iTween.Hash("y",5,"time",0)); 
		
		
	}
	
	
	public void CallfirstAgent()
	{
		
		
		StartCoroutine(callingAgent(0.1f));
		
	}
	
	IEnumerator callingAgent(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		soundHolder1.GetComponent<AudioSource>().clip = tringSound;
		soundHolder1.GetComponent<AudioSource>().Play();
		soundHolder1.GetComponent<AudioSource>().volume = 0.8f;
		
		camfollow.mee.GetComponent<AudioSource>().volume = 0.3f;
		carControlls.mee.GetComponent<AudioSource>().volume = 0;
		// This zeroes the helicopter holder, but the check below sets it again: 0.5 while it still
		// holds the helicopter clip, otherwise 0.
		mee.soundHolder2.GetComponent<AudioSource>().volume = 0f;
		
		
		if (soundHolder2.GetComponent<AudioSource>().clip==helicoptersound)

		{

			soundHolder2.GetComponent<AudioSource>().volume = 0.5f;
			
		}
		else
		{
			
			soundHolder2.GetComponent<AudioSource>().volume = 0f;
		}
		
		iTween.MoveTo(calling_gui.gameObject,iTween.Hash("y",0.59,"time",0.5)); 
		
		// With AssigingTask true, Update does not start runtheif yet, while ShowTheif true lets a
		// tap on the call panel be accepted.
		camfollow.AssigingTask= true;
		ShowTheif = true;
		camfollow.mee.stopthiscamera = true;
	}
	
	
	/////CALL TO NEW THIEF
	
	public void CallTheNewTheif()
	{
		
		// The thief is reset 1.5 s after this call and the agent rings 4 s after that, 5.5 s in
		// all.
		StartCoroutine("callbacknewtheif");
		
		ShowTheif = false;
		CamTargettoTheif = false;

		
		
		// Sets the z scale of every object tagged Health1 back to 0.01977046, keeping x and y.
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("Health1"))
		{
			
			g.transform.localScale = new Vector3(g.transform.localScale.x,g.transform.localScale.y,0.01977046f);
		}
		
		
		
	}
	
	
	
	
	
	// Update is called once per frame
	void Update () {
		
		// ShowTheif is cleared at once so that only one copy of the coroutine starts.
		if (ShowTheif && camfollow.AssigingTask==false && carControlls.TheifDied==false)
		{
			
			StartCoroutine("runtheif");
			ShowTheif = false;
			
		}
		
		
		if (Input.GetMouseButtonDown(0))
		{
			
			if (calling_gui.GetScreenRect().Contains(Input.mousePosition) && ShowTheif==true)
				
			{
				
				print ("hello ");
				soundHolder2.GetComponent<AudioSource>().volume = 0.5f;
				soundHolder1.GetComponent<AudioSource>().clip = taskSound;
				soundHolder1.GetComponent<AudioSource>().Play();
				soundHolder1.GetComponent<AudioSource>().volume = 0.8f;
				camfollow.mee.GetComponent<AudioSource>().volume = 0;
				StartCoroutine(Enabletheif(0));
				camfollow.gameInintro = false;
				GetComponent<camfollow>().enabled = true;
				GetComponent<wpobstacle>().enabled = false;
				
				
			}
			
			
			// skip_gui.enabled is tested and then cleared, so the skip panel starts the call only
			// once.
			if (skip_gui.GetScreenRect().Contains(Input.mousePosition) && skip_gui.enabled==true)
				
			{
				print ("skip");
				skip_gui.enabled = false;
				CallfirstAgent();
				
			}
			
		}
		
	}
	
	IEnumerator  callbacknewtheif()
	{
		yield return new WaitForSeconds(1.5f);
		
		
		carControlls.TheifDied = false;
		

		// Rotation, activity, trigger state and velocity are reset so the same thief object can be
		// used again when its index is drawn.
		mee.Thiefs_go[thiefIndex].gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
		mee.Thiefs_go[thiefIndex].SetActive(false);
		mee.Thiefs_go[thiefIndex].GetComponent<BoxCollider>().isTrigger = true;
		mee.Thiefs_go[thiefIndex].rigidbody.velocity = Vector3.zero;
		
		
		
		StartCoroutine(callingAgent(4));
		
	}
	
	IEnumerator Enabletheif(float delay)
	{
		yield return new WaitForSeconds(delay);
		iTween.MoveTo(calling_gui.gameObject,iTween.Hash("y",5,"time",0)); 
		camfollow.AssigingTask= true;
		camfollow.missionCompleteShowed = false;
		camfollow.showCompletonce = false;

		GameObject thiefpos = GameObject.Find("ThiefPosition0");
		
		
		
		// The int overload excludes the upper bound, so the index is 0 to 4. The reward comes from
		// the matching slot of HighwayMenu.RewardsToEarn.
		thiefIndex = UnityEngine.Random.Range(0,5);
		HighwayMenu.RewardAmount = HighwayMenu.RewardsToEarn[thiefIndex];
		ShowTheif = false;
		
		print ("reward isss "+HighwayMenu.RewardAmount);
		
		mee.Thiefs_go[thiefIndex].SetActive(true);
		mee.policentheif_go[thiefIndex].SetActive(false);
		// The thief is placed 110 units ahead of the hero car on x, taking y and z from the object
		// named ThiefPosition0. That object must exist in the scene.
		mee.Thiefs_go[thiefIndex].gameObject.transform.position = new Vector3(camfollow.mee.HeroCar.transform.position.x+110,
		                                                               thiefpos.gameObject.transform.position.y
		                                                               ,thiefpos.gameObject.transform.position.z);
		mee.Thiefs_go[thiefIndex].GetComponent<BoxCollider>().isTrigger = false;

		mee.Thiefs_go[thiefIndex].rigidbody.velocity = Vector3.zero;
		
		mee.Thiefs_go[thiefIndex].GetComponent<KillingThief>().enabled = false;

		
		mee.theifbooster_go[thiefIndex].SetActive(false);
	}
	
	
	
	IEnumerator runtheif ()
	{
		// Timeline: after 0.5 s the thief camera aims at the thief, 1 s later the thief's EnemyAi
		// is paused, and 2.5 s after that the player gets control, 4 s in all.
		yield return new WaitForSeconds(0.5f);
		
		CamTargettoTheif = true;	
		carControlls.mee.thiefCamera.SetActive(true);
		carControlls.mee.thiefCamera.GetComponent<wpobstacle>().enabled = true;
		carControlls.mee.thiefCamera.GetComponent<wpobstacle>().targettolook = mee.Thiefs_go[thiefIndex];
		camfollow.mee.stopthiscamera = true;

		
		yield return new WaitForSeconds(1f);
		
		
		mee.Thiefs_go[thiefIndex].GetComponent<EnemyAi>().enabled = false;
		ShowTheif = false;
		
		
		yield return new WaitForSeconds(2.5f);
		
		carControlls.boostSpeed = 50;
		
		camfollow.mee.PlayAreaButtons.SetActive(true);
		camfollow.mee.HeroCar.GetComponent<carControlls>().enabled = true;
		camfollow.mee.stopthiscamera = false;
		// CamTargettoTheif false, together with AssigingTask false, lets EnemyAi.Update drive the
		// thief again.
		enemycars.makeCarsGenerate = true;
		CamTargettoTheif = false;
		
		mee.Thiefs_go[thiefIndex].GetComponent<EnemyAi>().enabled = true;

		mee.Thiefs_go[thiefIndex].GetComponent<KillingThief>().enabled = false;
		
		
		
	}

        
	
}
