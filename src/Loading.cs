using UnityEngine;

/// <summary>
/// The loading screen: loads levelName once, on the first frame that finds loadNow false.
/// </summary>
public class Loading : MonoBehaviour {
	
	public static bool loadNow;
	public static string levelName;
	
	// Update is called once per frame
	void Update () {
		
		if (!loadNow)
		{
			loadNow = true;
			Application.LoadLevel(levelName);
		}
	}
}
