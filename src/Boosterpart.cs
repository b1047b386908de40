/*
 * Throws a booster car off the road while a hit flag is up and puts it back into its normal state
 * once the hit is over.
 */
using UnityEngine;

public class Boosterpart : MonoBehaviour {
	
	
	
	Vector3 targetAngles;
	
	// Use this for initialization
	void Start () {

		audio.enabled = true;
		
		audio.PlayOneShot(audio.clip);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		
		
		// While either flag holds, the car tilts toward x 80 and z 40 and is launched at (150, 21,
		// 0) as a trigger.
		if (enemycarMovement.InboostHited == true || trigCheck.ThiefHitted)
		{
			
			targetAngles = transform.rotation.eulerAngles;
			targetAngles.x = 80;
			targetAngles.z = 40;
			
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(targetAngles),Time.deltaTime*2);
			
			
			
			
			GetComponent<BoxCollider>().isTrigger = true;
			rigidbody.velocity = new Vector3(150,21,0);
			
			
		}
		else
		{
			// Once justhitted is false, it re-enables enemycarMovement, turns off its own audio
			// and script, restores the solid collider, deactivates and sets y to 0.
			if (carControlls.justhitted==false)
			{
				
				
				
				GetComponent<enemycarMovement>().enabled = true;
				
				GetComponent<AudioSource>().enabled = false;
				
				GetComponent<Boosterpart>().enabled = false;
				
				GetComponent<BoxCollider>().isTrigger = false;

				this.gameObject.SetActive(false);
				transform.position = new Vector3(transform.position.x,0,transform.position.z);
				
				
			}
			
			
			
			
			
		}	
		
		
	}
}
