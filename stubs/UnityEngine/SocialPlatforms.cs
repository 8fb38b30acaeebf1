// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): an offline local user that always signs in, leaderboards kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    class LocalUser : ILocalUser
    {
        public string userName { get { return "Player"; } }
        public bool authenticated { get; set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback?.Invoke(true);
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static readonly LocalUser user = new LocalUser();
        static readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();

        public static ILocalUser localUser { get { return user; } }

        public static IReadOnlyDictionary<string, long> ReportedScores { get { return scores; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback?.Invoke(false);
                return;
            }
            long best;
            // Only a higher score replaces the stored one, yet a lower report still reports
            // success.
            if (!scores.TryGetValue(board, out best) || score > best)
                scores[board] = score;
            callback?.Invoke(true);
        }

        /// <summary>
        /// Prints the stored best scores to the console instead of opening the platform's
        /// leaderboard screen.
        /// </summary>
        public static void ShowLeaderboardUI()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, long> s in scores)
                lines.Add(s.Key + ": " + s.Value);
            Console.WriteLine("[leaderboard] " + (lines.Count == 0 ? "no scores" : string.Join(", ", lines)));
        }
    }
}
