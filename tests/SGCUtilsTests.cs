/*
 * Checks SGCUtils against the in-memory stub service. Each test starts from cleared static Social
 * state, and one counter hooked to both load events records how often either fires. The cases
 * cover sign-in and the banner, reports and refusals, loading, the printed screens, and loads that
 * must stay silent.
 */
using System.Linq;
using SGC;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using Xunit;

public class SGCUtilsTests
{
    SGCUtils Utils = new SGCUtils();
    int Raised;

    public SGCUtilsTests()
    {
        // Social is static and outlives each test, so it is cleared here; xUnit builds a new
        // instance per test, giving each test a fresh SGCUtils and a Raised of zero.
        Social.Reset();
        Utils.LeaderboardLoaded += () => Raised++;
        Utils.AchievementLoaded += () => Raised++;
    }

    [Fact]
    public void AuthenticateSignsInAndIsSkippedWhenSignedIn()
    {
        // Cleared first so that the assertion below sees only what this call set.
        GameCenterPlatform.CompletionBanner = false;
        Utils.AuthenticateUser();
        Assert.True(Social.localUser.authenticated);
        Assert.True(GameCenterPlatform.CompletionBanner);
        GameCenterPlatform.CompletionBanner = false;
        Utils.AuthenticateUser();
        Assert.False(GameCenterPlatform.CompletionBanner);
    }

    [Fact]
    public void ScreensShowScoresAndAchievements()
    {
        Utils.AuthenticateUser();
        Utils.LeaderboardSubmission("board", 42);
        Utils.AchievementProgress("ach", 30);
        var Output = new System.IO.StringWriter();
        // The stub's screens print to the console, so their text is captured here.
        System.Console.SetOut(Output);
        Utils.ShowLeaderboards();
        Utils.ShowAchievements();
        Assert.Contains("board: local 42", Output.ToString());
        Assert.Contains("ach: 30%", Output.ToString());
    }

    [Fact]
    public void AchievementsAreReportedCompletedOrInPart()
    {
        Utils.AuthenticateUser();
        Utils.AchievementCompleted("a");
        Utils.AchievementProgress("b", 40);
        Assert.Equal(100, Social.Progress["a"]);
        Assert.Equal(40, Social.Progress["b"]);
    }

    [Fact]
    public void SubmittedScoreIsOnTheBoard()
    {
        Utils.AuthenticateUser();
        Utils.LeaderboardSubmission("board", 70);
        // The stub keeps each player's best score, so the later 20 is dropped and 70 is the single
        // entry.
        Utils.LeaderboardSubmission("board", 20);
        Utils.GetLeaderboardInfo("board");
        Assert.Equal(70, Utils.LeaderboardScores.Single().value);
    }

    [Fact]
    public void LeaderboardLoadsScoresWithTheirHolders()
    {
        Social.Users["p2"] = "Ann";
        Social.Users["p3"] = "Bob";
        Social.Scores.Add(new Score { leaderboardID = "board", userID = "p2", value = 50 });
        Social.Scores.Add(new Score { leaderboardID = "board", userID = "p3", value = 70 });
        Utils.GetLeaderboardInfo("board");
        Assert.Equal(1, Raised);
        // Bob's 70 sorts ahead of Ann's 50, and the names are expected in the same order as the
        // scores.
        Assert.Equal(new long[] { 70, 50 }, Utils.LeaderboardScores.Select(s => s.value));
        Assert.Equal(new[] { "Bob", "Ann" }, Utils.UserProfiles.Select(u => u.userName));
    }

    [Fact]
    public void AchievementsLoadWithDescriptions()
    {
        Social.Descriptions["a"] = "First";
        Social.Progress["a"] = 60;
        Utils.GetAchievements();
        Assert.Equal(1, Raised);
        Assert.Equal("First", Utils.Achievements.Single().title);
        Assert.Equal(60, Utils.AchievementInfo.Single().percentCompleted);
    }

    [Fact]
    public void ReportsBeforeSignInAreRefused()
    {
        Utils.AchievementCompleted("a");
        Utils.LeaderboardSubmission("board", 42);
        Assert.Empty(Social.Scores);
        Assert.Empty(Social.Progress);
    }

    [Fact]
    public void LeaderboardLoadedNeedsScoresAndProfiles()
    {
        // The first load finds no scores, and the second finds one whose holder is absent from
        // Social.Users, so it gets no profile; neither load may raise the event.
        Utils.GetLeaderboardInfo("board");
        Social.Scores.Add(new Score { leaderboardID = "board", userID = "unknown", value = 5 });
        Utils.GetLeaderboardInfo("board");
        Assert.Equal(0, Raised);
    }

    [Fact]
    public void AchievementLoadedNeedsDescriptionsAndAchievements()
    {
        // The first load has progress but no descriptions, and the second has descriptions but no
        // progress.
        Social.Progress["a"] = 100;
        Utils.GetAchievements();
        Social.Progress.Clear();
        Social.Descriptions["a"] = "First";
        Utils.GetAchievements();
        Assert.Equal(0, Raised);
    }
}
