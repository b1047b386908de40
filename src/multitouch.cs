using UnityEngine;
using System.Collections;

/// <summary>
/// Touch input on the play screen.
/// </summary>
public class multitouch : MonoBehaviour {
	
	public static bool accelG;
	public static bool TouchBoosterEnable;
}
