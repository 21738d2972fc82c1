/*
 * Holds the current mission, plane, mission info, restart flag and victory count in static fields
 * that survive scene loads. It exposes them through properties, with the tutorial flag and
 * victories also persisted. Awake keeps the first instance alive across loads and destroys any
 * later copy. The scene methods load the game or menu scene through the loading screen singleton
 * and reset the time scale that PauseGame sets to 0.
 */
using UnityEngine;
using WelbeVel;
using WelbeVel.Common;

public class GameManager : MonoBehaviour
{
	const string _menuSceneName = "Menu";
	const string _gameSceneName = "Game";
	const string TUTORIAL_SAVE_KEY = "Tutorial";

	[SerializeField]
	int _startingMission;
	[SerializeField]
	int _startingPlane;
	[SerializeField]
	GameObject _loadingScreen;

	/// <summary>
	/// Static, so these values are shared by every GameManager and outlive scene reloads, and the
	/// properties below only wrap them.
	/// </summary>
	static int _plane;
	static int _mission = 0;
	static int _victories;
	static bool _didRestart;
	static MissionInfo _currentInfo;

	public int CurrentMission {
		get {
			return _mission;
		}
		set {
			_mission = value;
		}
	}

	public bool DidRestart {
		get {
			return _didRestart;
		}
		set {
			_didRestart = value;
		}
	}

	public int CurrentPlane {
		get {
			return _plane;
		}
		set {
			_plane = value;
		}
	}

	public bool TutorialCompleted {
		get {
			// A missing key reads as 0, so the tutorial counts as not completed until it is set.
			return PlayerPrefs.GetInt(TUTORIAL_SAVE_KEY) == 1;
		}
		set {
			PlayerPrefs.SetInt(TUTORIAL_SAVE_KEY, value ? 1 : 0);
		}
	}

	public MissionInfo CurrentMissionInfo{
		get{
			return _currentInfo;
		}
		set{
			_currentInfo = value;
		}
	}

	public GameProgress GetProgress ()
	{
		// Looks the component up on each call, so GameProgress must sit on this same object.
		return GetComponent<GameProgress>();
	}

    public int Victories
    {
        get
        {
            return _victories;
        }
        set
        {
            _victories = value;
            // Every assignment is saved at once, including the one in Awake that writes back the
            // loaded count.
            PlayerPrefsHelper.SetVictories(_victories);
        }
    }

    void Awake()
	{
		// The first instance saw only itself in its own Awake and survives. Later copies find two
		// and destroy themselves, so the resets below run only for the first.
		if (FindObjectsOfType<GameManager>().Length > 1)
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			_mission = _startingMission;
			_plane = _startingPlane;
			_currentInfo = GetComponent<MissionInfoManager>()._missionInfos[0];
            Victories = PlayerPrefsHelper.GetVictories();
        }
    }

	public void PlayFreeFlight (int mission)
	{
		_mission = mission;
		_currentInfo = GetComponent<MissionInfoManager>()._missionInfos[_mission];
		PlayMission();
	}

	public void PlayMission ()
	{
		_didRestart = false;
		// Loads through the loading screen and sets timeScale back to 1, since PauseGame leaves it
		// at 0.
		WelbeVel.Singleton<WelbeVel.LoadingScreen.LoadingScreen>.instance.Load(_gameSceneName);
		UnpauseGame();
	}

	public void RestartMission ()
	{
		_didRestart = true;
		WelbeVel.Singleton<WelbeVel.LoadingScreen.LoadingScreen>.instance.Load(_gameSceneName);
		UnpauseGame();
	}

	public void NextMission(){
		MissionInfoManager missionInfo = GetComponent<MissionInfoManager>();
		// Advances only when the current info index is not a multiple of 10. Index 9 moves on to
		// index 10, while index 10 or index 0 returns to the hangar. The new mission id comes from
		// the next info entry, not from _mission + 1.
		int missionInfoIndex = missionInfo.GetMissionInfoIndex(_mission);
		int missionInfoCount = 10;
		if((missionInfoIndex % missionInfoCount) != 0){
			CurrentMissionInfo = missionInfo._missionInfos[missionInfoIndex + 1];
			_mission = CurrentMissionInfo._id;
			PlayMission();
		}else{
			GoToHangar();
		}
		
	}

	public void GoToHangar ()
	{
		_didRestart = false;
		WelbeVel.Singleton<WelbeVel.LoadingScreen.LoadingScreen>.instance.Load(_menuSceneName);
		UnpauseGame();
	}

	public void PauseGame ()
	{
		Time.timeScale = 0;
	}

	public void UnpauseGame ()
	{
		Time.timeScale = 1;
	}

	public void MoreGames(){
		WelbeVel.Common.Singleton<MoreGamesManager>.Instance.Show();
	}

    
}
