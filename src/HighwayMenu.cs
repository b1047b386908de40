using UnityEngine;

/// <summary>
/// The menu's choices and totals that the main game reads; the menu's own code is not here.
/// </summary>
public class HighwayMenu : MonoBehaviour {
	
	public static int PoliceCarNumber;
	public static int RewardAmount;
	public static int[] RewardsToEarn = new int[] {500,750,1000,1500,2000};
	public static int KilledTheifs;
	// Starts from the saved total, so a capture adds to it.
	public static int HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
	public static bool callstore;
	public static bool runnRotation;
}
