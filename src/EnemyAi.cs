/*
 * Drives the thief car along x relative to the hero car and moves it between lanes on z. Update
 * acts only while neither the thief camera shot nor task assignment is running. When the thief has
 * fallen level with the hero, it is pushed ahead. Otherwise its speed follows the hero's velocity
 * plus an offset set by difficulty. trigCheck flags start timed lane changes.
 */
using UnityEngine;
using System.Collections;

public class EnemyAi: MonoBehaviour {
	
	public float[] enemypos = new float[] {4.584724f,1.4f,-0.8068028f,-4.41527f};
	
	public static EnemyAi mee;
	
	
	private float DistanceBtwnPoliceNtheif,randomSpeedForEnemy;
	
	
	
	// Use this for initialization
	void Start () {
	
		// The thief camera is hidden here, and AllPaths.runtheif turns it on again.
		mee = this;
		
		carControlls.mee.thiefCamera.GetComponent<wpobstacle>().enabled = false;
		carControlls.mee.thiefCamera.SetActive(false);
	}
	
	
	
	//reseting a theif
	IEnumerator resetTheif()
	{
		
		// Five seconds after a catch-up, carisback is cleared so normal speed control resumes, and
		// the thief's booster is hidden.
		yield return new WaitForSeconds(5);
		
		
		
		carisback = false;
		AllPaths.mee.theifbooster_go[AllPaths.thiefIndex].SetActive(false);
		
		
		
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		
		
		if (AllPaths.CamTargettoTheif==false && camfollow.AssigingTask==false)
		{
			
			
			
			carControlls.mee.thiefCamera.SetActive(false);
			
			DistanceBtwnPoliceNtheif = Vector3.Distance(camfollow.mee.HeroCar.transform.position, gameObject.transform.position);
			
			
			
			
			
			
			// This is true when the thief is less than one unit ahead of the hero or behind it.
			// The thief is then set to hero speed plus 12, and carisback blocks the other branch.
			if (gameObject.transform.position.x < camfollow.mee.HeroCar.gameObject.transform.position.x+1)
			{
				print ("go fast...");
				
				// carisback makes the hit sound and resetTheif start once per catch-up rather than
				// every frame.
				if (carisback == false)
				{
				carisback = true;
				
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.smallhitting;
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot(AllPaths.mee.smallhitting);
				AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.5f;
				
				StartCoroutine("resetTheif");
				}
				
				AllPaths.mee.theifbooster_go[AllPaths.thiefIndex].SetActive(true);
				
				
				rigidbody.velocity = new Vector3(camfollow.mee.HeroCar.rigidbody.velocity.x + 12 ,0,0);
				
				
				
			}
			else if(carisback==false)
			{
				// Speed follows the hero only while multitouch.accelG is set, no booster runs and
				// the hero is not named playerCrashed.
				if (multitouch.accelG && carControlls.BoosterIs==false)
				{
					
					if (camfollow.mee.HeroCar.transform.name != "playerCrashed")
					{
						
						
						
						
						// The offset on hero x velocity depends on the police car number. With a
						// hero speed of 30 and number 2, the thief moves at 28.2 to 29.2 and falls
						// back slowly. Numbers above 4 use -2.5 to -2.
						if (HighwayMenu.PoliceCarNumber == 0)
						{
							
							
							//very easy
							
							randomSpeedForEnemy = Random.Range(-1,-0.2f);
							
						}
						else if(HighwayMenu.PoliceCarNumber == 1)
						{
							//easy
							
							randomSpeedForEnemy = Random.Range(-1.5f,-0.5f);
						}
						else if(HighwayMenu.PoliceCarNumber == 2)
						{
							
							//medium
							randomSpeedForEnemy = Random.Range(-1.8f,-0.8f);
						}
						
						else if(HighwayMenu.PoliceCarNumber == 3)
						{
							
							
							//hard
							randomSpeedForEnemy = Random.Range(-2,-1f);
						}
						
						else if(HighwayMenu.PoliceCarNumber == 4)
						{
							//very hard
							
							randomSpeedForEnemy = Random.Range(-2.2f,-1.5f);
						}
						
						else
						{
							//more hard
							
							randomSpeedForEnemy = Random.Range(-2.5f,-2f);
							
							
						}
						
						
						if (carControlls.mee.hittingBack)
						{
							
							

							rigidbody.velocity = new Vector3(camfollow.mee.HeroCar.rigidbody.velocity.x + 8 ,0,0);
							AllPaths.mee.theifbooster_go[AllPaths.thiefIndex].SetActive(true);
							
							
						}
						else if (multitouch.TouchBoosterEnable==true)
						{
							
							rigidbody.velocity = new Vector3(camfollow.mee.HeroCar.rigidbody.velocity.x - 20 ,0,0);
							
						}
						else
						{

							rigidbody.velocity = new Vector3(camfollow.mee.HeroCar.rigidbody.velocity.x + randomSpeedForEnemy  ,0,0);

						}
						
						
					}
					
					
				}
				
				
				// This is checked after the speed block, so a running booster overrides that speed
				// with a fixed x speed of 80.
				if (carControlls.BoosterIs)
				{
					
					
					
					rigidbody.velocity = new Vector3(80,0,0);
					
					
				}
				else if (camfollow.mee.HeroCar.transform.name == "playerCrashed")
				{


					

					rigidbody.velocity = new Vector3(camfollow.mee.HeroCar.rigidbody.velocity.x + 8 ,0,0);

				}
				
				
				
			}
			
			
			
			#region lerp for theif
			
			
			
			if (trigCheck.Thiefmoveright)
			{
				// A right move lowers z by 3.5 only while z is above -2.6. Otherwise the request
				// becomes a left move, handled by the next block in the same frame.
				if (transform.position.z > -2.6f)
				{
					StartCoroutine("stopSlerp");
					targetZ = transform.position.z - 3.5f;
					trigCheck.Thiefmoveright = false;
					
					makeitslerp = true;
				}
				else
				{
					trigCheck.Thiefmoveright = false;
					trigCheck.Thiefmoveleft = true;
				}
				
			}
			
			if (trigCheck.Thiefmoveleft)
			{

				StartCoroutine("stopSlerp");
				targetZ =transform.position.z + 3.5f;
				trigCheck.Thiefmoveleft = false;
				
				makeitslerp = true;
				
			}
			
			// Each frame the car covers part of the gap to targetZ (deltaTime*5). The move ends
			// when stopSlerp clears makeitslerp 0.3 s after the change started.
			if (makeitslerp)
			{
				
				
				
				transform.position = Vector3.Slerp(transform.position,new Vector3(transform.position.x,transform.position.y,targetZ),Time.deltaTime*5);
				
				
			}
			
			#endregion
		}
	}
	
	
	/// <summary>
	/// Besides ending the lane move, this clears both of trigCheck's side-car flags.
	/// </summary>
	IEnumerator stopSlerp() {
		
		yield return new WaitForSeconds(0.3f);
		makeitslerp = false;
		trigCheck.rightSideCarThere = false;
		trigCheck.leftSideCarThere = false;
		
	}
	
	bool carisback = false;
	
	
	float targetZ;
	
	
	bool makeitslerp = false;
	
	
}
