/*
 * Caches saved progress in memory on top of PlayerPrefsHelper: plane unlocks, per-mission stars,
 * gold and several one-time flags. Init loads everything once, on the first call from Start or any
 * accessor, so accessors also work before Start. Every setter updates the cache and persists
 * through PlayerPrefsHelper in the same call. Gold is saved through a change handler instead.
 */
using UnityEngine;


public class GameProgress : MonoBehaviour
{
	const int _starsPerMission = 3;
	/// <summary>
	/// 105 missions times 3 stars gives a star array of 315 entries, and a mission id of 105 or
	/// more is out of range.
	/// </summary>
	const int _missions = 105;

	public Gold _gold;
	public bool[] _isPlaneUnlocked;

	bool _initOK;
	bool[] _stars;
	bool _socialMediaLike;
	bool _gameRated;
	bool _areAdsDisabled;

	public bool IsPlaneUnlocked (int id)
	{
		Init ();
		return _isPlaneUnlocked [id];
	}

	public void UnlockPlane (int id)
	{
		Init ();
		_isPlaneUnlocked [id] = true;
		PlayerPrefsHelper.SavePlaneUnlock (id);
	}

	public bool IsStarUnlocked (int missionID, int starID)
	{
		Init ();
		return _stars [GetStarIndex (missionID, starID)];
	}

	public void UnlockStar (int missionID, int starID)
	{
		Init ();
		_stars [GetStarIndex (missionID, starID)] = true;
		PlayerPrefsHelper.SaveStar (missionID, starID);
	}

	public bool GetSocialMediaLike ()
	{
		Init ();
		return _socialMediaLike;
	}

	public void SetSocialMediaLike ()
	{
		Init ();
		_socialMediaLike = true;
		PlayerPrefsHelper.SaveSocialMediaLike ();
	}

	public bool IsGameRated ()
	{
		Init ();
		return _gameRated;
	}

	public void SaveGameRating ()
	{
		Init ();
		_gameRated = true;
		PlayerPrefsHelper.SaveGameRating ();
	}

	public bool AreAdsDisabled()
	{
		Init ();
		return _areAdsDisabled;
	}

	public void DisableAds()
	{
		Init ();
		_areAdsDisabled = true;
		PlayerPrefsHelper.DisableAds ();
	}

	void Init ()
	{
		// _initOK is set only after every step below has completed.
		if (_initOK)
			return;
		_stars = new bool[_missions * _starsPerMission];
		// Adds the saved amount to the Gold component, then subscribes so that later changes are
		// saved.
		_gold.Add (PlayerPrefsHelper.GetGold ());
		_gold.AmountChanged += OnGoldChange;

		// Plane 0 is always unlocked. The inspector sets this array's length, which bounds every
		// plane id.
		_isPlaneUnlocked [0] = true;

		for (int i = 1; i < _isPlaneUnlocked.Length; ++i) {
			_isPlaneUnlocked [i] = PlayerPrefsHelper.IsPlaneUnlocked (i);
		}

		for (int i = 0; i < _stars.Length; ++i) {
			_stars [i] = PlayerPrefsHelper.GetStar (GetMissionID (i), GetStarID (i));
		}

		_socialMediaLike = PlayerPrefsHelper.GetSocialMediaLike ();
		_gameRated = PlayerPrefsHelper.GetRating ();

		_areAdsDisabled = PlayerPrefsHelper.AreAdsDisabled ();

		_initOK = true;
	}

	void OnGoldChange (int amount)
	{
		PlayerPrefsHelper.SaveGold (amount);
	}

	int GetStarIndex (int missionID, int starID)
	{
		// Flattens a mission and star into one index: mission 4 star 2 gives 4*3+2 = 14.
		// GetMissionID and GetStarID reverse it, since 14/3 = 4 and 14%3 = 2.
		return missionID * _starsPerMission + starID;
	}

	int GetMissionID (int index)
	{
		return index / _starsPerMission;
	}

	int GetStarID (int index)
	{
		return index % _starsPerMission;
	}

	void Start ()
	{
		Init ();
	}
}
