/*
 * Tracks indexed achievements whose states live both in the achievements list and in PlayerPrefs
 * under "Achievement"+name: 0 is not reached, 1 is reached but unclaimed and 2 is claimed. Start
 * copies the saved states into the list. Event methods (level completion, aircraft purchase, cargo
 * drop and hit, death) and per-frame flight checks in Update each test only entries still at 0. A
 * met condition sets the entry to 1 in memory and calls SetAchievementCompleted, which saves 1 and
 * reports the name to analytics. No code here sets state 2.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One achievement entry, whose name also forms its PlayerPrefs key, so renaming an entry detaches
/// it from its saved state.
/// </summary>
[Serializable]
public class AchievementNames
{
    public string name;
    public string description;
    public int achievementState = 0; // 0 = not reached, 1 = reached but not claimed, 2 = reached and claimed
    public int reward;
}

[Serializable]
public class LevelList
{
    public List<int> levels;
    public List<int> stars;
    public List<int> reStars;
}

public class Achievements : MonoBehaviour
{
    public int levelAmount = 50;
    public List<LevelList> campaigns;
    /// <summary>
    /// Entries are addressed by fixed index below, from 0 to 19, so their order in the inspector
    /// decides which condition unlocks which entry.
    /// </summary>
    public List<AchievementNames> achievements;

    //Necessary to calculate several Achievements
    [Header("")]
    GameObject aircraft;
    GAircraft _Aircraft;
    Rigidbody rb;
    public GameObject cargo;
    Vector3 dropPos;
    GameProgress gameProgress;
    int starAmount;
    bool isIngame;
    /// <summary>
    /// Scratch counter shared by the multi-mission checks, and each check resets it to 0 after use.
    /// </summary>
    int score;
    public bool[] proBools;

    //Achievement parameters
    [Header("Achievement parameters")]
    public float reachSpeed = 120; //highspeed Achievement, the m/s it takes to achieve it
    public float reachHeight = 10000; //gradheight Achievement, the height it takes to achieve it
    public float reachGforce = 4; //not implemented
    public float reachLowHeight = 5; //sundiver Achievement, the height to achieve it
    public float reachKarman = 100000; //spaceace Achievement, the height to achieve it
    public float dropDistance = 1000;
    public float diveSpeed = 135; //diving speed Achievement, the speed to achieve it

    /// <summary>
    /// Compare loads the saved states before any check can run. isIngame is set last, so if a
    /// lookup by name above fails, Update stays idle.
    /// </summary>
    void Start()
    {
        gameProgress = GameObject.Find("GameManager").GetComponent<GameProgress>();
        Compare();

        aircraft = GameObject.Find("Airplane");

        starAmount = levelAmount * 3;

        _Aircraft = aircraft.GetComponent<GAircraft>();
        rb = aircraft.GetComponent<Rigidbody>();
        isIngame = true;
    }

    void Compare()
    {
        //pick the right achievement progress from playerprefs. 0 = not done, 1 = done but not claimed, 2 = done and claimed
        for (int i = 0; i < achievements.Count; i++)
        {
            // A missing key reads as 0, so an entry that was never saved starts as not reached.
            achievements[i].achievementState = PlayerPrefs.GetInt("Achievement" + achievements[i].name);
        }
    }

    /// <summary>
    /// Each block runs only while its entry is still 0, so a reached entry is not tested or saved
    /// again.
    /// </summary>
    public void OnLevelComplete()
    {
        Debug.Log("Achievements.OnLevelComplete()");
        //Seemed easier to save booleans in int and write it into playerprefs for persistent storage.
        //Gets called on every level completed and compares if the Achievement reachment criteria is fulfilled by checking playerprefs.
        if (achievements[0].achievementState == 0)
        {//first steps
            achievements[0].achievementState = 1;
            SetAchievementCompleted(0);
        }

        // Passes when every other entry is non-zero. It is tested before indexes 2 to 5 are
        // updated below, so states set later in this same call only count on the next call.
        if (achievements[1].achievementState == 0 && achievements.TrueForAll(a => a == achievements[1] || a.achievementState != 0))
        {//all achievements
            achievements[1].achievementState = 1;
            SetAchievementCompleted(1);
        }

        if (achievements[2].achievementState == 0)
        {//campaign complete
            // Sums the stored MissionID values of missions 0 to 9. The test passes only when they
            // add up to exactly 10, for example ten values of 1.
            for (int i = 0; i < 10; i++)
            {
                score += PlayerPrefs.GetInt("MissionID" + i);
            }

            if (score == 10)
            {
                achievements[2].achievementState = 1;
                SetAchievementCompleted(2);
            }
            score = 0;
            // Repeats the sum for each block of ten mission IDs (k = 2 covers IDs 20 to 29), and
            // any one block adding up to 10 grants the entry.
            for (int k = 0; k < 5; k++)
            {
                for (int i = 0; i < 10; i++)
                {
                    score += PlayerPrefs.GetInt("MissionID" + (i + (k * 10)));
                }

                if (score == 10)
                {
                    achievements[2].achievementState = 1;
                    SetAchievementCompleted(2);
                }
                score = 0;
            }
        }

        if (achievements[3].achievementState == 0)
        {//campaign perfect
            // Counts unlocked stars per block of ten missions. Ten missions times 3 stars gives
            // 30, the only passing count.
            for (int k = 0; k < 5; k++)
            {
                for (int i = 0; i < 10; i++)
                {
                    if (gameProgress.IsStarUnlocked((i + (k * 10)), 0))
                    {
                        score++;
                    }

                    if (gameProgress.IsStarUnlocked((i + (k * 10)), 1))
                    {
                        score++;
                    }

                    if (gameProgress.IsStarUnlocked((i + (k * 10)), 2))
                    {
                        score++;
                    }
                }

                if (score == 30)
                {
                    achievements[3].achievementState = 1;
                    SetAchievementCompleted(3);
                }
                score = 0;
            }
        }

        if (achievements[4].achievementState == 0)
        {//pro
            // Covers missions 0 to 49, so the test needs all fifty stored values to add up to
            // exactly 50.
            for (int i = 0; i < 50; i++)
            {
                score += PlayerPrefs.GetInt("MissionID" + i);
            }

            if (score == 50)
            {
                achievements[4].achievementState = 1;
                SetAchievementCompleted(4);
            }
            score = 0;
        }

        if (achievements[5].achievementState == 0)
        {//pro perfect
            for (int i = 0; i < 50; i++)
            {
                if (gameProgress.IsStarUnlocked(i, 0))
                {
                    score++;
                }
                if (gameProgress.IsStarUnlocked(i, 1))
                {
                    score++;
                }
                if (gameProgress.IsStarUnlocked(i, 2))
                {
                    score++;
                }
            }

            // Fifty missions times 3 stars gives 150.
            if (score == 150)
            {
                achievements[5].achievementState = 1;
                SetAchievementCompleted(5);
            }
            score = 0;
        }

    }

    public void OnBuyAircraft()
    {
        Debug.Log("Achievements.OnBuyAircraft()");
        // Index 6 is granted on any purchase, including the first.
        if (achievements[6].achievementState == 0)
        {
            //pockets flooded
            achievements[6].achievementState = 1;
            SetAchievementCompleted(6);
        }

        if (achievements[7].achievementState == 0)
        {//aircraft collector
            foreach (bool isPlane in gameProgress._isPlaneUnlocked)
            {
                if (isPlane)
                {
                    score++;
                }
            }

            // Needs exactly five unlocked planes. Plane 0 is included, since GameProgress marks it
            // unlocked on load.
            if (score == 5)
            {
                achievements[7].achievementState = 1;
                SetAchievementCompleted(7);
            }
            score = 0;
        }

    }

    void Update()
    {
        if (isIngame)
        {
            // The distance from the origin to the velocity vector is the speed, so the default of
            // 120 means 120 m/s in any direction.
            if (achievements[12].achievementState == 0 && Vector3.Distance(Vector3.zero, rb.velocity) >= reachSpeed)
            {//highspeed
                achievements[12].achievementState = 1;
                SetAchievementCompleted(12);
            }
            if (achievements[13].achievementState == 0)
            {
                if (aircraft.transform.position.y >= reachHeight)
                {//thin air
                    achievements[13].achievementState = 1;
                    SetAchievementCompleted(13);
                }
            }
            if (achievements[14].achievementState == 0)
            {
                if (aircraft.transform.position.y >= reachKarman)
                {//spaceace
                    achievements[14].achievementState = 1;
                    SetAchievementCompleted(14);
                }
            }
            if (achievements[17].achievementState == 0)
            {
                // Only the vertical component counts. With diveSpeed 135, the body must descend at
                // 135 m/s or faster, whatever its horizontal speed.
                if (rb.velocity.y <= -diveSpeed)
                {//divespeed
                    achievements[17].achievementState = 1;
                    SetAchievementCompleted(17);
                }
            }
            if (achievements[18].achievementState == 0)
            {
                // Uses world height: y at or below reachLowHeight, which is 5 by default.
                if (aircraft.transform.position.y <= reachLowHeight)
                {//sundiver
                    achievements[18].achievementState = 1;
                    SetAchievementCompleted(18);
                }
            }

        }
    }

    public void OnDrop() //Gets called when dropping cargo, saving the cargos dropmoment position in the dropPos variable.
    {
        // dropPos keeps its last value between drops and is the zero vector before the first one.
        dropPos = cargo.transform.position;
        Debug.Log("Achievements.OnDrop()" + dropPos);
    }

    public void OnHitTarget() //Gets called OnHitTarget event. dropmoment.distanceTo(hitmoment) is compared. Reward granted if cargo.moveDistance above distance.
    {
        try
        {
            // Straight-line distance from the drop point to the position at the hit. With
            // dropDistance 1000, the cargo must land at least 1000 units from where it was
            // released. Any exception in this block is logged rather than passed on.
            if (achievements[16].achievementState == 0 && Vector3.Distance(dropPos, cargo.transform.position) >= dropDistance)
            {
                achievements[16].achievementState = 1;
                SetAchievementCompleted(16);
            }
            Debug.Log("Achievements.OnHitTarget()" + Vector3.Distance(dropPos, cargo.transform.position));
        }
        catch (Exception ex)
        {
            Debug.LogError(ex);
        }
    }

    public void OnDeath()
    {
        Debug.Log("Achievements.OnDeath()");
        if (achievements[19].achievementState == 0)
        {//youdead
            achievements[19].achievementState = 1;
            SetAchievementCompleted(19);
        }
    }

    /// <summary>
    /// Writes 1 for the given index unless its stored value is already 2, then reports the name to
    /// analytics. The loop reads indexes 0 to 19, so the list must hold at least 20 entries.
    /// </summary>
    void SetAchievementCompleted(int achievementnr) //writes the (int)achievement is done but not resolved into playerprefs
    {
        Debug.Log("Achievements.SetAchievementCompleted()");
        for (int i = 0; i < 20; i++)
        {
            if (PlayerPrefs.GetInt("Achievement" + achievements[i].name) != 2) //this is a double check to avoid overwriting already claimed rewards
            {
                if (i == achievementnr)
                {
                    PlayerPrefs.SetInt("Achievement" + achievements[i].name, 1);
                    AnalyticEvents.AchievementFinished(achievements[achievementnr].name);
                }
            }
        }
    }
}
