/*
 * Maps each kind of saved progress to a PlayerPrefs key and saves to disk right after every write.
 * Yes/no flags (plane unlocks, stars, like, rating, ads) are read with HasKey, so the key's
 * presence counts and the stored value is not read. No method here deletes a key, so a flag stays
 * set once written. Counters (gold, victories, execution count) read as 0 when missing.
 */
using UnityEngine;

public static class PlayerPrefsHelper
{
    const string _planeUnlockTag = "plane_unlocked";
    const string _goldTag = "gold";
    const string _missionTag = "mission";
    const string _starTag = "star";
    const string _socialTag = "like";
    const string _rateTag = "rate";
    const string _adsDiabledTag = "ads_disabled";
    const string _victoriesTag = "victories";
    const string _executionCountTag = "executionCount";

    public static bool IsPlaneUnlocked (int id)
	{
		// Builds the same key as GetPlaneUnlockString, for example "plane_unlocked3" for id 3.
		return PlayerPrefs.HasKey (_planeUnlockTag + id);
	}

	public static void SavePlaneUnlock (int id)
	{
		PlayerPrefs.SetInt (GetPlaneUnlockString (id), 1);
		// Save writes to disk immediately instead of waiting for the application to quit.
		PlayerPrefs.Save ();
	}

	public static int GetGold ()
	{
		return PlayerPrefs.GetInt (_goldTag);
	}

	public static void SaveGold (int amount)
	{
		PlayerPrefs.SetInt (_goldTag, amount);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// True for any stored value, since only the key's presence is checked.
	/// </summary>
	public static bool GetStar (int missionID, int starID)
	{
		return PlayerPrefs.HasKey (GetStarString (missionID, starID));
	}

	public static void SaveStar (int missionID, int starID)
	{
		PlayerPrefs.SetInt (GetStarString (missionID, starID), 1);
		PlayerPrefs.Save ();
	}

	public static bool GetSocialMediaLike ()
	{
		return PlayerPrefs.HasKey (_socialTag);
	}

	public static void SaveSocialMediaLike ()
	{
		PlayerPrefs.SetInt (_socialTag, 1);
		PlayerPrefs.Save ();
	}

	public static bool GetRating ()
	{
		return PlayerPrefs.HasKey (_rateTag);
	}

	public static void SaveGameRating ()
	{
		PlayerPrefs.SetInt (_rateTag, 1);
		PlayerPrefs.Save ();
	}

	public static bool AreAdsDisabled()
	{
		return PlayerPrefs.HasKey (_adsDiabledTag);
	}

	public static void DisableAds()
	{
		PlayerPrefs.SetInt (_adsDiabledTag, 1);
		PlayerPrefs.Save ();
	}

    public static int GetVictories()
    {
        return PlayerPrefs.GetInt(_victoriesTag);
    }

    public static void SetVictories(int victories)
    {
        PlayerPrefs.SetInt(_victoriesTag, victories);
        PlayerPrefs.Save();
    }

    public static int GetExecutionCount()
    {
        return PlayerPrefs.GetInt(_executionCountTag);
    }

    public static void SetExecutionCount(int count)
    {
        PlayerPrefs.SetInt(_executionCountTag, count);
        PlayerPrefs.Save();
    }

    static string GetPlaneUnlockString (int id)
	{
		return _planeUnlockTag + id;
	}

	static string GetStarString (int missionID, int starID)
	{
		// Concatenates with "star" as the separator: mission 12, star 1 gives "mission12star1".
		return _missionTag + missionID + _starTag + starID;
	}
}
