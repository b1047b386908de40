using UnityEngine;
using System.Collections;

/// <summary>
/// The hero car's control.
/// </summary>
public class carControlls : MonoBehaviour {
	
	public static carControlls mee;
	public static bool TheifDied;
	public static bool BoosterIs;
	public static bool justhitted;
	public static bool Ispause;
	public static float boostSpeed;
	
	public GameObject thiefCamera;
	public GameObject CarCam_obj;
	public bool hittingBack;
	public int levelScore;
	
	void Awake () {
		
		mee = this;
		// A prefab cannot point at a scene object, so the thief camera is found in the scene.
		thiefCamera = GameObject.Find("thiefCamera");
	}
	
	// Update is called once per frame
	void Update () {
		
		if (multitouch.accelG)
		{
			rigidbody.velocity = new Vector3(BoosterIs ? boostSpeed * 2 : boostSpeed, 0, 0);
		}
		else
		{
			rigidbody.velocity = Vector3.zero;
		}
	}
	
	void OnCollisionEnter (Collision collision) {
		
		if (collision.gameObject == AllPaths.mee.Thiefs_go[AllPaths.thiefIndex] && TheifDied == false)
		{
			// Four rams empty the bars that CallTheNewTheif fills to 0.01977046.
			foreach (GameObject g in GameObject.FindGameObjectsWithTag("Health1"))
			{
				g.transform.localScale = new Vector3(g.transform.localScale.x, g.transform.localScale.y, g.transform.localScale.z - 0.01977046f / 4);
				TheifDied = g.transform.localScale.z < 0.001f;
			}
			
			StartCoroutine(hitBack());
			
			if (TheifDied)
			{
				AllPaths.mee.policentheif_go[AllPaths.thiefIndex].SetActive(true);
				rigidbody.velocity = Vector3.zero;
				enabled = false;
			}
		}
		else if (collision.gameObject.GetComponent<enemycarMovement>())
		{
			if (BoosterIs)
			{
				// Boosterpart throws the car, then returns it as an inactive car.
				enemycarMovement.InboostHited = true;
				justhitted = true;
				collision.gameObject.GetComponent<enemycarMovement>().enabled = false;
				collision.gameObject.GetComponent<Boosterpart>().enabled = true;
				StartCoroutine(boostHit());
			}
			else
			{
				gameObject.name = "playerCrashed";
				rigidbody.velocity = Vector3.zero;
				enabled = false;
			}
		}
	}
	
	void OnTriggerEnter (Collider other) {
		
		if (other.GetComponent<Coins>())
		{
			levelScore++;
			other.gameObject.SetActive(false);
			
			GUITexture bar = camfollow.mee.Booster_Bar;
			bar.pixelInset = new Rect(bar.pixelInset.x, bar.pixelInset.y, bar.pixelInset.width, bar.pixelInset.height + camfollow.mee.BoosterWidth / 5);
			// Five fifths added as floats can fall a hair short of the whole.
			if (bar.pixelInset.height > camfollow.mee.BoosterWidth - 0.01f)
			{
				camfollow.BoosterGui.enabled = true;
				multitouch.TouchBoosterEnable = true;
			}
		}
	}
	
	IEnumerator hitBack () {
		
		hittingBack = true;
		yield return new WaitForSeconds(1);
		hittingBack = false;
	}
	
	IEnumerator boostHit () {
		
		yield return new WaitForSeconds(1);
		enemycarMovement.InboostHited = false;
		yield return new WaitForSeconds(1);
		justhitted = false;
	}
}
