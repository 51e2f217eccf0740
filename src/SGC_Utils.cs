using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
namespace SGC
{
public class SGCUtils
{
// PUBLIC VARS
public IScore[] LeaderboardScores;
public IUserProfile[] UserProfiles;
public IAchievementDescription[] Achievements;
public IAchievement[] AchievementInfo;

// LEADERBOARD LOADED EVENT
public delegate void LeaderboardLoadedEvent();
/// <summary>
/// Raised only after both scores and user profiles are loaded and non-empty.
/// </summary>
public event LeaderboardLoadedEvent LeaderboardLoaded;

// ACHIEVEMENT LOADED EVENT
public delegate void AchievementLoadedEvent();
public event AchievementLoadedEvent AchievementLoaded;


// Authenticate the user with Game Center
public void AuthenticateUser()
{
    // Skips the sign-in request and the banner setting when the local user is already signed in.
    if (!Social.localUser.authenticated)
    {
        GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);

        Social.localUser.Authenticate(success =>
        {
            if (!success)
                Debug.Log("Failed to authenticate");
        });
    }
}



// SHOW THE LEADERBOARDS!
public void ShowLeaderboards()
{
    Social.ShowLeaderboardUI();
}



// SHOW THE ACHIEVEMENTS!
public void ShowAchievements()
{
    Social.ShowAchievementsUI();
}



// ACHIEVEMENTS
// MARK AN ACHIEVEMENT AS COMPLETED
public void AchievementCompleted(string AchievementID)
{
    // 100 marks the achievement complete; AchievementProgress takes the same percentage scale.
    Social.ReportProgress(AchievementID, 100f, success =>
    {
        if (!success)
            Debug.Log("Failed to report the completed achievement.");
    });
}

// REPORT THE PROGRESS OF AN ACHIEVEMENT
public void AchievementProgress(string AchievementID, double Progress)
{
    Social.ReportProgress(AchievementID, Progress, success =>
    {
        if (!success)
            Debug.Log("Failed to report the achievement progress.");
    });
}



// LEADERBOARD SUBMISSIONS
public void LeaderboardSubmission(string LeaderboardID, int Score)
{
    Social.ReportScore(Score, LeaderboardID, success =>
    {
        if (!success)
            Debug.Log("Failed to report to the leaderboard.");
    });
}



// ACHIEVEMENT DATA RETRIEVAL
// FIRSTLY, GET ACHIEVEMENT DESCRIPTIONS
public void GetAchievements()
{
    Social.LoadAchievementDescriptions(descriptions =>
    {
        // If the descriptions were returned successfully.
        if (descriptions.Length > 0)
        {
            // Descriptions must load first: GetAchievementInfo is reached only from here, so
            // AchievementLoaded never fires when no descriptions come back.
            Achievements = descriptions;

            // Get the achievement info.
            GetAchievementInfo();
        }

        // If we failed to get the descriptions.
        else
            Debug.Log("Failed to load achievement descriptions");
    });
}

// GET SCORES FROM THE LEADERBOARD
public void GetLeaderboardInfo(string LeaderboardID)
{
    // Firstly, create a new leaderboard.
    var TempLeaderboard = Social.CreateLeaderboard();
    // The id must be set before LoadScores, which loads the scores for this id.
    TempLeaderboard.id = LeaderboardID;

    // Next, load all of its scores.
    TempLeaderboard.LoadScores(scores =>
    {
        // If there are any scores.
        if (TempLeaderboard.scores.Length > 0)
        {
            // Set the leaderboard scores.
            LeaderboardScores = TempLeaderboard.scores;
            // Runs only when at least one score came back; the LoadUsers callback then fires
            // LeaderboardLoaded, so subscribers see LeaderboardScores and UserProfiles set
            // together.
            GetUserProfiles();
        }

        // If there are no scores.
        else
            Debug.Log("Failed to load any scores!");
    });
}

// USER PROFILES
private void GetUserProfiles()
{
    // Firstly, create a string array of user IDs of all the score holders.
    var userIDs = new string[LeaderboardScores.Length];
    // userIDs[i] comes from LeaderboardScores[i], so the profile request follows score order; the
    // returned users array is stored as given.
    for (int ID = 0; ID < userIDs.Length; ID++)
        userIDs[ID] = LeaderboardScores[ID].userID;

    // Next, load them using their ID's.
    Social.LoadUsers(userIDs, users =>
    {
        // If there are any user profiles.
        if (users.Length > 0)
        {
            // An empty user list leaves UserProfiles at its previous value while LeaderboardScores
            // already holds the new scores, and no event is raised.
            UserProfiles = users;

            // Invoke the leaderboard loaded event.
            if (LeaderboardLoaded != null)
                LeaderboardLoaded();
        }

        // If no user profiles are loaded.
        else
            Debug.Log("Failed to load any user profiles!");

    });
}

// ACHIEVEMENTS
private void GetAchievementInfo()
{
    Social.LoadAchievements(achievements =>
    {
        // If there were any achievements returned successfully.
        if (achievements.Length > 0)
        {
            // AchievementInfo is replaced only on a non-empty result; an empty list logs and
            // leaves the previous array and never raises AchievementLoaded.
            AchievementInfo = achievements;

            // Invoke the achievements loaded event.
            if (AchievementLoaded != null)
                AchievementLoaded();
        }

        // If there are no achievements.
        else
            Debug.Log("Failed to return any achievements!");
    });
}
}
}
