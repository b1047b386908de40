/*
 * Holds the leaderboard and achievement ids and a sign-in flag, seeds saved values on first run,
 * and unlocks achievements from saved progress. Start writes a default only for keys PlayerPrefs
 * does not yet have, so progress already saved is kept. checkAchievments reads those same keys, so
 * it depends on Start having seeded them.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour
{
	
	/// <summary>
	/// Set to true by authenticationSucceededEvent.
	/// </summary>
	public static bool isSignG = false;
	/// <summary>
	/// These ids are passed to UnlockAchievement by checkAchievments.
	/// </summary>
	public static string LB_1 = "YOUR_LEADERBOARD_ID_1";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	public static string ACH_6 = "YOUR_ACHIEVEMENT_ID_6";
	public static string ACH_7 = "YOUR_ACHIEVEMENT_ID_7";
	public static string ACH_8 = "YOUR_ACHIEVEMENT_ID_8";
	public static string ACH_9 = "YOUR_ACHIEVEMENT_ID_9";
	public static string ACH_10 = "YOUR_ACHIEVEMENT_ID_10";



	
	// Use this for initialization
	void Start ()
	{
	

		// The counters for coins, plays and completed levels start at 0.
		if (!PlayerPrefs.HasKey(gameEnum.TotalCoins))
		{
			
			PlayerPrefs.SetInt(gameEnum.TotalCoins,0);
			
		}
		if (!PlayerPrefs.HasKey(gameEnum.Noofplays))
		{
			
			PlayerPrefs.SetInt(gameEnum.Noofplays,0);
			
		}
		if (!PlayerPrefs.HasKey(gameEnum.lvlCompletecount))
		{
			
			PlayerPrefs.SetInt(gameEnum.lvlCompletecount,0);
			
		}
		
		
		//cars
		if (!PlayerPrefs.HasKey(gameEnum.car0))
		{
			
			// Flags are stored as the strings "true" and "false". car0 starts as "true", so one
			// car is available from the start; the other cars, the packs and the free rewards
			// start as "false".
			PlayerPrefs.SetString(gameEnum.car0,"true");
			
		}
		if (!PlayerPrefs.HasKey(gameEnum.car1))
		{
			
			PlayerPrefs.SetString(gameEnum.car1,"false");
			
		}
		if (!PlayerPrefs.HasKey(gameEnum.car2))
		{
			
			PlayerPrefs.SetString(gameEnum.car2,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.car3))
		{
			
			PlayerPrefs.SetString(gameEnum.car3,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.car4))
		{
			
			PlayerPrefs.SetString(gameEnum.car4,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.car5))
		{
			
			PlayerPrefs.SetString(gameEnum.car5,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.car6))
		{
			
			PlayerPrefs.SetString(gameEnum.car6,"false");
			
		}

		if (!PlayerPrefs.HasKey(gameEnum.car7))
		{
			
			PlayerPrefs.SetString(gameEnum.car7,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.miniPack))
		{
			
			PlayerPrefs.SetString(gameEnum.miniPack,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.boosterPack))
		{
			
			PlayerPrefs.SetString(gameEnum.boosterPack,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.proPack))
		{
			
			PlayerPrefs.SetString(gameEnum.proPack,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.superPack))
		{
			
			PlayerPrefs.SetString(gameEnum.superPack,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.megaPack))
		{
			
			PlayerPrefs.SetString(gameEnum.megaPack,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.likedFree))
		{
			
			PlayerPrefs.SetString(gameEnum.likedFree,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.SharedFree))
		{
			
			PlayerPrefs.SetString(gameEnum.SharedFree,"false");
			
		}
		
		if (!PlayerPrefs.HasKey(gameEnum.DownloadedFree))
		{
			
			PlayerPrefs.SetString(gameEnum.DownloadedFree,"false");
			
		}
		
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	
	
	
	
	
	void OnDisable()
	{
		
		
	}
	
	
	
	private void authenticationSucceededEvent(string param)
	{
		isSignG=true;

	}
	
	
	
	
	
	//CODE FOR AN ACHIEVMENT
	public static void checkAchievments()
	{
		// Each threshold is checked on its own, so a count of 10 asks to unlock ACH_1, ACH_2 and
		// ACH_3 on every call, and a count of 0 unlocks none.
		if (PlayerPrefs.GetInt(gameEnum.lvlCompletecount)>=1)
		{
			
			((BribeviaReadXML)BribeviaAdsManager.Instance).UnlockAchievement(ACH_1);
		}
		
		if (PlayerPrefs.GetInt(gameEnum.lvlCompletecount)>=3)
		{
			
			((BribeviaReadXML)BribeviaAdsManager.Instance).UnlockAchievement(ACH_2);
		}
		
		if (PlayerPrefs.GetInt(gameEnum.lvlCompletecount)>=10)
		{
			
			((BribeviaReadXML)BribeviaAdsManager.Instance).UnlockAchievement(ACH_3);
		}
		
		// At a count of 20 or more, all four level achievements are requested.
		if (PlayerPrefs.GetInt(gameEnum.lvlCompletecount)>=20)
		{
			
			((BribeviaReadXML)BribeviaAdsManager.Instance).UnlockAchievement(ACH_4);
		}
		
		
		
		// This needs car0 to car6 all stored as exactly "true"; car7 is not part of the check.
		if (PlayerPrefs.GetString(gameEnum.car0)=="true" && PlayerPrefs.GetString(gameEnum.car1)=="true" && PlayerPrefs.GetString(gameEnum.car2)=="true" && PlayerPrefs.GetString(gameEnum.car3)=="true" && PlayerPrefs.GetString(gameEnum.car4)=="true" && PlayerPrefs.GetString(gameEnum.car5)=="true" && PlayerPrefs.GetString(gameEnum.car6)=="true")
		{
			
			((BribeviaReadXML)BribeviaAdsManager.Instance).UnlockAchievement(ACH_5);
		}
		
		
	}
	
	
	
	
}
