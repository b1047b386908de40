// Stand-in for the Bribevia ad, leaderboard, achievement and share service: each call prints one
// line that names the call and its arguments, and does nothing else.
using UnityEngine;

public enum GameState { LEVEL_START, LEVEL_OVER }

public class AdIDs {
	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
}

public class BribeviaAdsManager {

	public static BribeviaAdsManager Instance = new BribeviaReadXML ();

	public void ShowAd (GameState state) { MonoBehaviour.print ("ShowAd " + state); }
	public void ShowMoreGames () { MonoBehaviour.print ("ShowMoreGames"); }
	public void FBShare () { MonoBehaviour.print ("FBShare"); }
	public void SubmitScore (string leaderboardId, long score) { MonoBehaviour.print ("SubmitScore " + leaderboardId + " " + score); }
}

public class BribeviaReadXML : BribeviaAdsManager {

	public void UnlockAchievement (string achievementId) { MonoBehaviour.print ("UnlockAchievement " + achievementId); }
}
