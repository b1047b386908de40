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
}
