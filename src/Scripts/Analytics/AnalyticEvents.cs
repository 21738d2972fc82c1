/*
 * Turns game events into a category and action string pair and hands each pair to
 * AnalyticsManager.SendEventToAnalytics. The category and action texts are fixed constants;
 * mission, free flight and tutorial events build the action from their MissionAction argument.
 */
using System;

public static class AnalyticEvents
{
    /// <summary>
    /// Event categories, passed as the first argument of each send.
    /// </summary>
    private const String MISSION_KEY = "Mission";
    private const String FREEFLIGHT_KEY = "Free Flight";
    private const String ACHIEVEMENT_KEY = "Achievement";
    private const String IAP_KEY = "IAP";

    private const String RATEGAME_KEY = "Rate Game";
    private const String MOREGAMES_KEY = "More Games";
    private const String FACEBOOK_KEY = "Facebook";

    private const String PLANE_KEY = "Plane";
    private const String TUTORIAL_KEY = "Tutorial";

    private const string REWARDEDVIDEO_KEY = "RewardedVideo";

    /// <summary>
    /// Action texts, passed as the second argument.
    /// </summary>
    private const String CLICKED_ACTION = "Clicked";
    private const String BOUGHT_ACTION = "Bought";
    private const String FINISHED_ACTION = "Finished";
    private const String CLAIMED_ACTION = "Claimed";

    /// <summary>
    /// missionResult defaults to Failed, so an Ended call made without a result is reported as
    /// failed.
    /// </summary>
    public static void Mission(String missionName, MissionAction missionAction, MissionResult missionResult = MissionResult.Failed)
    {
        // Only an Ended mission carries its result: Ended with Failed sends "Ended - Failed",
        // while any other action sends just its enum name and the result is dropped.
        String action = (missionAction == MissionAction.Ended) ? String.Format("{0} - {1}", missionAction, missionResult) : missionAction.ToString();

        AnalyticsManager.SendEventToAnalytics(MISSION_KEY, action);
    }

    /// <summary>
    /// The action is the enum member's name, as in the mission case.
    /// </summary>
    public static void FreeFlight(MissionAction missionAction)
    {
        AnalyticsManager.SendEventToAnalytics(FREEFLIGHT_KEY, missionAction.ToString());
    }
            
    public static void AchievementFinished(String achievementName)
    {
        AnalyticsManager.SendEventToAnalytics(ACHIEVEMENT_KEY, FINISHED_ACTION);
    }

    public static void AchievementClaimed(String achievementName)
    {
        AnalyticsManager.SendEventToAnalytics(ACHIEVEMENT_KEY, CLAIMED_ACTION);
    }

    public static void BoughtIAPPack(String iapID)
    {
        AnalyticsManager.SendEventToAnalytics(IAP_KEY, BOUGHT_ACTION);
    }

    public static void ClickedOnRateGame()
    {
        AnalyticsManager.SendEventToAnalytics(RATEGAME_KEY, CLICKED_ACTION);
    }

    public static void ClickedOnMoreGames()
    {
        AnalyticsManager.SendEventToAnalytics(MOREGAMES_KEY, CLICKED_ACTION);
    }

    public static void ClickedOnFacebook()
    {
        AnalyticsManager.SendEventToAnalytics(FACEBOOK_KEY, CLICKED_ACTION);
    }

    public static void BoughtPlane(String planeName)
    {
        AnalyticsManager.SendEventToAnalytics(PLANE_KEY, BOUGHT_ACTION);
    }

    /// <summary>
    /// Sends under the Tutorial category with the same enum-name action as FreeFlight.
    /// </summary>
    public static void Tutorial(MissionAction missionAction)
    {
        AnalyticsManager.SendEventToAnalytics(TUTORIAL_KEY, missionAction.ToString());
    }

    public static void ClickedOnVideoReward()
    {
        AnalyticsManager.SendEventToAnalytics(REWARDEDVIDEO_KEY, CLICKED_ACTION);
    }

}
