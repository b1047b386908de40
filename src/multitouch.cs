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
	}
}
