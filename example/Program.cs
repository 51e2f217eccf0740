/*
 * Seeds the in-memory social service with two achievement titles and Ann's score of 1200, hooks
 * printing handlers to the SGCUtils load events, then signs in, reports a score and two
 * achievements, loads the board and achievements, and shows both screens.
 */
using System.Linq;
using SGC;
using UnityEngine;

// What the game's service already holds: the game's achievements and another player's score.
Social.Descriptions["first_win"] = "First Win";
Social.Descriptions["collector"] = "Collector";
Social.Users["ann"] = "Ann";
Social.Scores.Add(new Score { leaderboardID = "high_scores", userID = "ann", value = 1200 });

var Utils = new SGCUtils();
Utils.LeaderboardLoaded += () =>
{
    // Uses the score's position to index UserProfiles, so the two arrays must line up in order.
    for (int i = 0; i < Utils.LeaderboardScores.Length; i++)
        Debug.Log("Score: " + Utils.UserProfiles[i].userName + " " + Utils.LeaderboardScores[i].value);
};
Utils.AchievementLoaded += () =>
{
    foreach (var Description in Utils.Achievements)
    {
        // First throws if no progress entry shares the description's id.
        var Info = Utils.AchievementInfo.First(a => a.id == Description.id);
        Debug.Log("Achievement: " + Description.title + " " + Info.percentCompleted + "%");
    }
};

Utils.AuthenticateUser();
Utils.LeaderboardSubmission("high_scores", 1500);
Utils.AchievementCompleted("first_win");
Utils.AchievementProgress("collector", 40);
Utils.GetLeaderboardInfo("high_scores");
Utils.GetAchievements();
Utils.ShowLeaderboards();
Utils.ShowAchievements();
