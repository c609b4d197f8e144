// Stand-in for the Google Play Games plug-in (GooglePlayGames, GooglePlayGames.BasicApi,
// GooglePlayGames.BasicApi.Events). Sign-in takes the account from the environment variable GPG_ACCOUNT
// and fails without one. Leaderboards (best score per account), achievement progress and event counts
// are kept in playgames.json in the data folder, apart from the PlayerPrefs file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using GooglePlayGames.BasicApi.Events;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEventsClient
    {
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>What the service keeps: leaderboard, account, best score; account, achievement or event, value.</summary>
    public class PlayGamesData
    {
        public Dictionary<string, Dictionary<string, long>> Scores { get; set; } = new Dictionary<string, Dictionary<string, long>>();
        public Dictionary<string, Dictionary<string, double>> Achievements { get; set; } = new Dictionary<string, Dictionary<string, double>>();
        public Dictionary<string, Dictionary<string, long>> Events { get; set; } = new Dictionary<string, Dictionary<string, long>>();
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, IEventsClient
    {
        public const string AccountVariable = "GPG_ACCOUNT";
        internal static PlayGamesPlatform instance;
        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
        public static PlayGamesPlatform Activate() => (PlayGamesPlatform)(Social.Active = Instance);

        readonly LocalUser user = new LocalUser();
        public ILocalUser localUser => user;
        public IEventsClient Events => this;
        public void SignOut() => user.account = null;

        static string FilePath => Path.Combine(Application.persistentDataPath, "playgames.json");
        public static BasicApi.PlayGamesData Load() =>
            File.Exists(FilePath) ? JsonSerializer.Deserialize<BasicApi.PlayGamesData>(File.ReadAllText(FilePath)) : new BasicApi.PlayGamesData();
        void Change(Action<BasicApi.PlayGamesData> change)
        {
            var data = Load();
            change(data);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(data));
        }
        static Dictionary<string, T> Entry<T>(Dictionary<string, Dictionary<string, T>> table, string key) =>
            table.TryGetValue(key, out var entry) ? entry : table[key] = new Dictionary<string, T>();

        /// <summary>
        /// Only a higher score replaces the stored best for the account, while real Play Games
        /// leaderboards can also be set to rank lower scores as better.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated)
                Change(d => { var b = Entry(d.Scores, board); if (!b.TryGetValue(user.id, out long best) || score > best) b[user.id] = score; });
            callback(user.authenticated);
        }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated)
                Change(d => { var a = Entry(d.Achievements, user.id); a[achievementID] = Math.Max(progress, a.GetValueOrDefault(achievementID)); });
            callback(user.authenticated);
        }
        public void IncrementEvent(string eventId, uint stepsToIncrement)
        {
            if (!user.authenticated) throw new InvalidOperationException("Not signed in");
            Change(d => { var e = Entry(d.Events, user.id); e[eventId] = e.GetValueOrDefault(eventId) + stepsToIncrement; });
        }
        public void LoadScores(string leaderboardID, Action<IScore[]> callback) =>
            callback(Load().Scores.GetValueOrDefault(leaderboardID, new Dictionary<string, long>())
                .Select(s => (IScore)new Score { userID = s.Key, value = s.Value }).ToArray());
        /// <summary>
        /// Prints the signed-in account's best scores to the console instead of opening the Google
        /// Play Games leaderboard screen.
        /// </summary>
        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards of " + user.userName);
            foreach (var board in Load().Scores.Where(b => b.Value.ContainsKey(user.id)))
                Console.WriteLine("Leaderboard " + board.Key + ": " + board.Value[user.id]);
        }
        /// <summary>
        /// Prints achievement progress to the console instead of opening the Google Play Games
        /// achievements screen.
        /// </summary>
        public void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements of " + user.userName);
            foreach (var a in Load().Achievements.GetValueOrDefault(user.id, new Dictionary<string, double>()))
                Console.WriteLine("Achievement " + a.Key + ": " + a.Value + "%");
        }

        class Score : IScore
        {
            public string userID { get; set; }
            public long value { get; set; }
        }

        class LocalUser : ILocalUser
        {
            internal string account;
            public bool authenticated => account != null;
            public string userName => account;
            public string id => account;
            public void Authenticate(Action<bool> callback)
            {
                string name = Environment.GetEnvironmentVariable(AccountVariable);
                account = string.IsNullOrEmpty(name) ? null : name;
                callback(authenticated);
            }
        }
    }
}
