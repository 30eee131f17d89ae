// Stand-in for the platform services: Social and its local user (the sign-in and leaderboard
// service), Unity Ads' Advertisement and the Upsight plug-in. Kept on this machine: each records the
// calls made, readable back.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated { get; private set; }

        /// <summary>Signs the local user in and answers true.</summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser { get; private set; } = new LocalUser();
        /// <summary>The last score reported to each leaderboard.</summary>
        public static readonly Dictionary<string, long> reportedScores = new Dictionary<string, long>();
        /// <summary>The last progress reported for each achievement.</summary>
        public static readonly Dictionary<string, double> reportedProgress = new Dictionary<string, double>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            reportedScores[board] = score;
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            reportedProgress[achievementID] = progress;
            callback(true);
        }

        internal static void Clear()
        {
            localUser = new LocalUser();
            reportedScores.Clear();
            reportedProgress.Clear();
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static string gameId { get; private set; }
        public static bool testMode { get; private set; }
        public static bool isInitialized { get; private set; }
        /// <summary>How many ads were shown; none before Initialize.</summary>
        public static int adsShown { get; private set; }

        public static void Initialize(string appId, bool testMode)
        {
            gameId = appId;
            Advertisement.testMode = testMode;
            isInitialized = true;
        }

        /// <summary>Ready once initialized: the stand-in has no ads to load.</summary>
        public static bool isReady() => isInitialized;

        public static void Show()
        {
            if (isInitialized) adsShown++;
        }

        internal static void Clear()
        {
            gameId = null;
            testMode = isInitialized = false;
            adsShown = 0;
        }
    }
}

public static class Upsight
{
    public static readonly List<string> initTokens = new List<string>();
    public static int appOpens { get; private set; }
    public static readonly List<string> contentRequests = new List<string>();

    public static void init(string appToken, string appSecret, object pushProjectNumber) => initTokens.Add(appToken);
    public static void requestAppOpen() => appOpens++;
    public static void sendContentRequest(string placementID, bool showsOverlayImmediately, bool shouldAnimate, object dimensions) =>
        contentRequests.Add(placementID);

    internal static void Clear()
    {
        initTokens.Clear();
        appOpens = 0;
        contentRequests.Clear();
    }
}
