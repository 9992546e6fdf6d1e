// Stand-in for the Google Play Games plugin: no sign-in service here. Its local user signs in at
// once, ReportScore keeps each leaderboard's best, ShowLeaderboardUI prints the leaderboard with
// that score. Events and SavedGame hold nothing: RankingWrapper only names their namespaces.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private readonly Dictionary<string, long> best = new Dictionary<string, long>();
        private readonly LocalUser user = new LocalUser();

        public static PlayGamesPlatform Instance { get; internal set; }

        public static bool DebugLogEnabled { get; set; }

        public ILocalUser localUser
        {
            get { return user; }
        }

        // Only the first call makes the instance.
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
        {
            if (Instance == null)
                Instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            InitializeInstance(null);
            Social.Active = Instance;
            return Instance;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.ContainsKey(board) || score > best[board])
                best[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine(best.ContainsKey(board) ? string.Format("Leaderboard {0}: best {1}", board, best[board]) : string.Format("Leaderboard {0}: no score", board));
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames()
            {
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }

    public interface OnStateLoadedListener
    {
    }

    public interface AppStateClient
    {
        void LoadState(int slot, OnStateLoadedListener listener);

        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEventsClient
    {
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameClient
    {
    }
}

namespace GooglePlayGames.OurUtils
{
    public static class Misc
    {
        public static T CheckNotNull<T>(T value)
        {
            if (value == null)
                throw new ArgumentNullException();
            return value;
        }
    }
}
