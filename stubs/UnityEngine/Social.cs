// Stand-in for the sign-in and leaderboard service: Authenticate signs a local player in,
// ReportScore keeps each board's best, ShowLeaderboardUI prints the boards.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    // The scripts name this namespace in a using only.
    public static class GameCenterPlatform
    {
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            /// <summary>
            /// Succeeds at once and calls back synchronously, with no real sign-in.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Console.WriteLine("sign-in: local player");
                callback(true);
            }
        }

        private static LocalUser user = new LocalUser();
        private static readonly Dictionary<string, long> boards = new Dictionary<string, long>();

        public static ILocalUser localUser { get { return user; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback(false);
                return;
            }
            if (!boards.TryGetValue(board, out long best) || score > best)
            {
                boards[board] = score;
            }
            callback(true);
        }

        /// <summary>
        /// Prints each board's kept best instead of opening a leaderboard screen.
        /// </summary>
        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> board in boards)
            {
                Console.WriteLine("leaderboard " + board.Key + ": local player " + board.Value);
            }
        }

        internal static void Reset()
        {
            user = new LocalUser();
            boards.Clear();
        }
    }
}
