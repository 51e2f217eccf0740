// Stand-in for the engine's Social API, so SGC builds and runs outside the engine: a small in-memory
// game service. What a real service holds already is plain data here; answers are computed from it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
public static class Debug
{
    public static void Log(object message)
    {
        // Writes to the process console, whereas Unity's Debug.Log writes to the engine's log.
        Console.WriteLine(message);
    }
}

public static class Social
{
    // Player id to name, every score reported, achievement id to title, the local player's progress.
    public static Dictionary<string, string> Users = new();
    public static List<Score> Scores = new();
    public static Dictionary<string, string> Descriptions = new();
    public static Dictionary<string, double> Progress = new();
    public static LocalUser localUser = new() { id = "local", userName = "Player" };

    public static void Reset()
    {
        Users.Clear();
        Scores.Clear();
        Descriptions.Clear();
        Progress.Clear();
        localUser.authenticated = false;
    }

    public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
        if (localUser.authenticated)
            Progress[achievementID] = progress;
        callback(localUser.authenticated);
    }

    public static void ReportScore(long score, string board, Action<bool> callback)
    {
        if (localUser.authenticated)
            Scores.Add(new Score { leaderboardID = board, userID = localUser.id, value = score });
        callback(localUser.authenticated);
    }

    public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
    {
        callback(Descriptions.Select(d => new AchievementDescription { id = d.Key, title = d.Value }).ToArray());
    }

    public static void LoadAchievements(Action<IAchievement[]> callback)
    {
        callback(Progress.Select(p => new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray());
    }

    public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
    {
        callback(userIDs.Where(Users.ContainsKey).Select(i => new UserProfile { id = i, userName = Users[i] }).ToArray());
    }

    public static ILeaderboard CreateLeaderboard()
    {
        return new Leaderboard();
    }

    public static void ShowLeaderboardUI()
    {
        // Prints every stored score instead of opening the platform's leaderboard screen, as Unity
        // does.
        foreach (var s in Scores)
            Debug.Log(s.leaderboardID + ": " + s.userID + " " + s.value);
    }

    public static void ShowAchievementsUI()
    {
        foreach (var p in Progress)
            Debug.Log(p.Key + ": " + p.Value + "%");
    }

    class Leaderboard : ILeaderboard
    {
        public string id { get; set; }
        public IScore[] scores { get; private set; }

        // Each player's best score on the board, highest first.
        public void LoadScores(Action<bool> callback)
        {
            // Unity's leaderboards filter by range, user scope and time scope, which this stub
            // ignores, and it reports success even when nothing matches.
            scores = Scores.Where(s => s.leaderboardID == id).GroupBy(s => s.userID)
                .Select(g => g.MaxBy(s => s.value)).OrderByDescending(s => s.value).ToArray();
            callback(true);
        }
    }
}

public class Score : IScore
{
    public string leaderboardID;
    public string userID { get; set; }
    public long value { get; set; }
}

public class UserProfile : IUserProfile
{
    public string id { get; set; }
    public string userName { get; set; }
}

public class LocalUser : UserProfile
{
    public bool authenticated;

    // Sign-in always succeeds; the signed-in player becomes known to the service.
    public void Authenticate(Action<bool> callback)
    {
        authenticated = true;
        Social.Users[id] = userName;
        callback(true);
    }
}

class AchievementDescription : IAchievementDescription
{
    public string id { get; set; }
    public string title { get; set; }
}

class Achievement : IAchievement
{
    public string id { get; set; }
    public double percentCompleted { get; set; }
}
}

namespace UnityEngine.SocialPlatforms
{
public interface IScore
{
    string userID { get; }
    long value { get; }
}

public interface IUserProfile
{
    string userName { get; }
}

public interface ILeaderboard
{
    string id { get; set; }
    IScore[] scores { get; }
    void LoadScores(Action<bool> callback);
}

public interface IAchievementDescription
{
    string id { get; }
    string title { get; }
}

public interface IAchievement
{
    string id { get; }
    double percentCompleted { get; }
}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
public static class GameCenterPlatform
{
    public static bool CompletionBanner;

    public static void ShowDefaultAchievementCompletionBanner(bool value)
    {
        // Only records the flag, whereas Unity's method tells Game Center whether to show its own
        // completion banner.
        CompletionBanner = value;
    }
}
}
