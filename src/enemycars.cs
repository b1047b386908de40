using UnityEngine;

/// <summary>
/// Holds the traffic flags; the generator that reads them is not here.
/// </summary>
public class enemycars : MonoBehaviour {
	
	public static enemycars mee;
	public bool runOnce;
	public static bool makeCarsGenerate;
	
	void Awake () {
		mee = this;
	}
}
