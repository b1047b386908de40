using UnityEngine;
using System.Collections;

/// <summary>
/// Touch input on the play screen.
/// </summary>
public class multitouch : MonoBehaviour {
	
	public static bool accelG;
	public static bool TouchBoosterEnable;
	
	// Update is called once per frame
	void Update () {
		
		accelG = Input.GetMouseButton(0);
		
		if (Input.GetMouseButtonDown(0) && camfollow.mee.PlayAreaButtons.activeSelf)
		{
			// The reverse of camfollow's close button.
			if (camfollow.mee.PauseGui.GetScreenRect().Contains(Input.mousePosition))
			{
				carControlls.Ispause = true;
				Time.timeScale = 0;
				camfollow.mee.HeroCar.GetComponent<AudioSource>().volume = 0;
				camfollow.mee.PauseHolderr.SetActive(true);
				camfollow.mee.PlayAreaButtons.SetActive(false);
			}
			
			if (camfollow.BoosterGui.enabled && camfollow.BoosterGui.GetScreenRect().Contains(Input.mousePosition))
			{
				StartCoroutine(boost());
			}
		}
	}
	
	// The booster runs for 3 s and empties the bar.
	IEnumerator boost () {
		
		carControlls.BoosterIs = true;
		camfollow.BoosterGui.enabled = false;
		TouchBoosterEnable = false;
		GUITexture bar = camfollow.mee.Booster_Bar;
		bar.pixelInset = new Rect(bar.pixelInset.x, bar.pixelInset.y, bar.pixelInset.width, 0);
		yield return new WaitForSeconds(3);
		carControlls.BoosterIs = false;
	}
}
