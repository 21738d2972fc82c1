using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : HostTest
{
	[Fact]
	public void SavedProgressIsReadBackByANewGameProgress()
	{
		GameProgress progress = MakeManager().GetProgress();
		Frame();
		progress.UnlockPlane(3);
		progress.UnlockStar(4, 1);
		progress.SetSocialMediaLike();
		progress.SaveGameRating();
		progress.DisableAds();
		progress._gold.Add(300);
		// Destroying the first progress object and stepping a frame means the next manager can
		// only learn these values from saved prefs.
		UnityEngine.Object.Destroy(progress.gameObject);
		Frame();

		GameProgress next = MakeManager().GetProgress();
		Frame();
		// Adding 50 on top of the 300 saved earlier has to total 350, which proves the gold was
		// stored and read back.
		next._gold.Add(50);

		// Plane 0 counts as unlocked without any call.
		Assert.True(next.IsPlaneUnlocked(0));
		Assert.True(next.IsPlaneUnlocked(3));
		Assert.False(next.IsPlaneUnlocked(1));
		// A star is stored under its own key, here mission4star1. Neighbouring stars and missions
		// have to stay locked.
		Assert.True(next.IsStarUnlocked(4, 1) && PlayerPrefs.HasKey("mission4star1"));
		Assert.False(next.IsStarUnlocked(4, 0) || next.IsStarUnlocked(4, 2) || next.IsStarUnlocked(3, 1) || next.IsStarUnlocked(5, 1));
		Assert.True(next.GetSocialMediaLike() && next.IsGameRated() && next.AreAdsDisabled());
		Assert.Equal(350, PlayerPrefsHelper.GetGold());
	}

	[Fact]
	public void GameManagerRunsTheGameFlowAcrossScenes()
	{
		PlayerPrefs.SetInt("victories", 7);
		// The private starting mission and plane are set before the manager wakes, as the
		// inspector would set them.
		GameManager manager = MakeManager(gm => { Set(gm, "_startingMission", 3); Set(gm, "_startingPlane", 2); });
		Assert.Equal(3, manager.CurrentMission);
		Assert.Equal(2, manager.CurrentPlane);
		// CurrentMissionInfo stays at id 0 even though the starting mission is 3.
		Assert.Equal(0, manager.CurrentMissionInfo._id);
		Assert.Equal(7, manager.Victories);

		GameManager second = MakeManager();
		Frame();
		// A second manager is gone one frame later. A destroyed Unity object compares as false.
		Assert.False(second);

		manager.PlayFreeFlight(4);
		Assert.Equal("Game", SceneName);
		Assert.Equal(4, manager.CurrentMissionInfo._id);
		Assert.False(manager.DidRestart);
		manager.RestartMission();
		Assert.True(manager.DidRestart);
		// PauseGame stops time (timeScale 0). PlayMission clears the restart flag and resumes at
		// 1.
		manager.PauseGame();
		Assert.Equal(0, Time.timeScale);
		manager.PlayMission();
		Assert.False(manager.DidRestart);
		Assert.Equal(1, Time.timeScale);
		manager.GoToHangar();
		Assert.Equal("Menu", SceneName);
		// The manager survives the switch to the Menu scene.
		Assert.True(manager);

		manager.TutorialCompleted = true;
		manager.Victories = 8;
		Assert.True(manager.TutorialCompleted);
		// Setting Victories writes it through to the saved prefs.
		Assert.Equal(8, PlayerPrefsHelper.GetVictories());
		Assert.Contains("more games", Logged(manager.MoreGames));
	}

	[Fact]
	public void NextMissionPlaysTheNextInfoOrGoesToTheHangarAtEveryTenth()
	{
		GameManager manager = MakeManager();
		manager.PlayFreeFlight(3);
		// From mission 3, NextMission moves to 4 and stays in the Game scene. From 10 it keeps 10
		// and goes to the Menu scene.
		manager.NextMission();
		Assert.Equal(4, manager.CurrentMission);
		Assert.Equal("Game", SceneName);

		manager.PlayFreeFlight(10);
		manager.NextMission();
		Assert.Equal(10, manager.CurrentMission);
		Assert.Equal("Menu", SceneName);
	}

	[Fact]
	public void FacebookRewardsTheFirstLikeAndThenOnlyOpensThePage()
	{
		GameManager manager = MakeManager();
		Frame();
		Text money = Make<Text>("Money");
		Facebook rewarded = Make<Facebook>("Facebook", f => { f.isRewarded = true; f.moneyText = money; f.gold = manager.GetProgress()._gold; });
		Frame();
		// After the first frame, the rewarded button shows 2000 in its money text.
		Assert.Equal("2000", money.text);

		string log = Logged(rewarded.Like);
		// The first rewarded like leaves saved gold at 2000, records the like, hides the button,
		// sends the Clicked analytics event and opens the page.
		Assert.Equal(2000, PlayerPrefsHelper.GetGold());
		Assert.True(manager.GetProgress().GetSocialMediaLike());
		Assert.False(rewarded.gameObject.activeSelf);
		Assert.Contains("Facebook action=Clicked", log);
		Assert.Contains("OpenURL: " + rewarded.url, log);

		Facebook again = Make<Facebook>("Facebook", f => { f.isRewarded = true; f.moneyText = money; f.gold = manager.GetProgress()._gold; });
		Frame();
		// Once a like is recorded, a new rewarded button hides itself on start.
		Assert.False(again.gameObject.activeSelf);

		Facebook plain = Make<Facebook>("FacebookPage");
		// A button without a reward only opens the page. It sends no analytics and leaves the gold
		// unchanged.
		log = Logged(plain.Like);
		Assert.Contains("OpenURL: " + plain.url, log);
		Assert.DoesNotContain("Facebook action", log);
		Assert.Equal(2000, PlayerPrefsHelper.GetGold());
	}

	[Fact]
	public void AnalyticEventsReachTheServiceAndTheDebuggerLogsThem()
	{
		// Each pair holds a call and the text its analytics event must log. An Ended mission with
		// no result logs Failed. The Started check looks only for the action.
		var events = new (Action send, string logged)[]
		{
			(() => AnalyticEvents.Mission("m", MissionAction.Ended), "Mission action=Ended - Failed"),
			(() => AnalyticEvents.Mission("m", MissionAction.Started, MissionResult.Succeeded), "Mission action=Started"),
			(() => AnalyticEvents.BoughtPlane("p"), "Plane action=Bought"),
		};
		foreach (var e in events)
			Assert.Contains("Analytics.CustomEvent: " + e.logged, Logged(e.send));

		Make<AnalyticsDebugger>("Analytics");
		// Once an AnalyticsDebugger exists, a rate-game click is also logged in its own format.
		Assert.Contains("Analytics: Rate Game - Clicked", Logged(AnalyticEvents.ClickedOnRateGame));
	}
}

public class AchievementTests : HostTest
{
	Achievements _achievements;
	Rigidbody _body;

	/// <summary>
	/// Keys are "Achievement" plus the achievement's name, and the names here are "A" plus the
	/// index. An index that was never saved reads 0.
	/// </summary>
	static int Saved(int index) { return PlayerPrefs.GetInt("AchievementA" + index); }

	void Build()
	{
		MakeManager();
		// The airplane is a Rigidbody with a GAircraft, 100 units up. Later tests move it and set
		// its velocity to trigger the flight achievements.
		_body = Make<Rigidbody>("Airplane", b => b.gameObject.AddComponent<GAircraft>());
		_body.transform.position = new Vector3(0, 100, 0);
		_achievements = Make<Achievements>("Achievements", a =>
		{
			a.achievements = Enumerable.Range(0, 20).Select(i => new AchievementNames { name = "A" + i }).ToList();
			a.cargo = new GameObject("Cargo");
		});
		Frame();
	}

	[Fact]
	public void AchievementsAreReachedSavedAndSent()
	{
		PlayerPrefs.SetInt("AchievementA12", 2);
		Build();
		// A state of 2 saved before the build is read into achievement 12 on start.
		Assert.Equal(2, _achievements.achievements[12].achievementState);
		PlayerPrefs.SetInt("AchievementA0", 2);

		_achievements.OnLevelComplete();
		// A0 was preset to 2 and is still 2 after level completion, and A1 and A2 stay unsaved.
		Assert.Equal(2, Saved(0));
		Assert.Equal(0, Saved(1));
		Assert.Equal(0, Saved(2));

		GameProgress progress = GameObject.Find("GameManager").GetComponent<GameProgress>();
		for (int plane = 1; plane < 4; plane++)
			progress.UnlockPlane(plane);
		// Owning planes 1 to 3 saves A6 but not A7, and unlocking plane 4 then saves A7.
		_achievements.OnBuyAircraft();
		Assert.Equal(1, Saved(6));
		Assert.Equal(0, Saved(7));
		progress.UnlockPlane(4);
		_achievements.OnBuyAircraft();
		Assert.Equal(1, Saved(7));
		// A death saves A19 and sends the Achievement Finished analytics event.
		string log = Logged(_achievements.OnDeath);
		Assert.Equal(1, Saved(19));
		Assert.Contains("Analytics.CustomEvent: Achievement action=Finished", log);

		_body.velocity = new Vector3(0, -140, 0);
		Frame();
		// Falling at 140 saves A17, while A12 keeps its state of 2.
		Assert.Equal(1, Saved(17));
		Assert.Equal(2, Saved(12));

		_achievements.OnDrop();
		_achievements.cargo.transform.position = new Vector3(0, 0, 1500);
		// Cargo 1500 units along z counts as a hit for A16. In the next test 999 units does not.
		_achievements.OnHitTarget();
		Assert.Equal(1, Saved(16));
	}

	[Fact]
	public void LevelCompleteCountsSavedMissionsAndStars()
	{
		Build();
		GameProgress progress = GameObject.Find("GameManager").GetComponent<GameProgress>();
		for (int i = 0; i < 9; i++)
			PlayerPrefs.SetInt("MissionID" + i, 1);
		for (int star = 0; star < 2; star++)
			for (int mission = 10; mission < 20; mission++)
				progress.UnlockStar(mission, star);
		// Nine saved missions and 20 stars (two on each of missions 10 to 19) reach neither A2 nor
		// A3.
		_achievements.OnLevelComplete();
		Assert.Equal(0, Saved(2));
		Assert.Equal(0, Saved(3));

		PlayerPrefs.SetInt("MissionID9", 1);
		for (int mission = 10; mission < 20; mission++)
			progress.UnlockStar(mission, 2);
		// A tenth mission and ten more stars (30 in all) reach A2 and A3 but not A4 or A5.
		_achievements.OnLevelComplete();
		Assert.Equal(1, Saved(2));
		Assert.Equal(1, Saved(3));
		Assert.Equal(0, Saved(4));
		Assert.Equal(0, Saved(5));

		for (int mission = 0; mission < 50; mission++)
		{
			PlayerPrefs.SetInt("MissionID" + mission, 1);
			for (int star = 0; star < 3; star++)
				progress.UnlockStar(mission, star);
		}
		// Fifty saved missions with all three stars each are expected to reach A4 and A5.
		_achievements.OnLevelComplete();
		Assert.Equal(1, Saved(4));
		Assert.Equal(1, Saved(5));
	}

	[Fact]
	public void FlightAchievementsFollowHeightSpeedAndDrop()
	{
		Build();
		_body.transform.position = new Vector3(0, 10000, 0);
		_body.velocity = new Vector3(0, 0, 119);
		Frame();
		// At height 10000 and speed 119 only A13 is saved.
		Assert.Equal(new[] { 0, 1, 0, 0, 0 }, new[] { 12, 13, 14, 17, 18 }.Select(Saved));

		_body.transform.position = new Vector3(0, 100000, 0);
		_body.velocity = new Vector3(0, 0, 120);
		Frame();
		_body.transform.position = new Vector3(0, 5, 0);
		Frame();
		// After a frame at height 100000 and speed 120 and one low at 5, A12, A14 and A18 are also
		// saved. A17, the fall, is not.
		Assert.Equal(new[] { 1, 1, 1, 0, 1 }, new[] { 12, 13, 14, 17, 18 }.Select(Saved));

		_achievements.OnDrop();
		_achievements.cargo.transform.position = new Vector3(0, 0, 999);
		_achievements.OnHitTarget();
		Assert.Equal(0, Saved(16));
	}
}
