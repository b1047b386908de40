using UnityEngine;

/// <summary>
/// Turns its camera to targettolook while that is set.
/// </summary>
public class wpobstacle : MonoBehaviour {
	
	public static wpobstacle mee;
	public GameObject targettolook;
	public int targetwaypoint;
	public int count;
	public bool isstart;
	
	void Awake () {
		mee = this;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (targettolook)
		{
			transform.LookAt(targettolook.transform);
		}
	}
}
