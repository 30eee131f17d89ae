/*
 * Checks the menu's external services: platform sign-in with score and achievement reports,
 * Upsight start-up and app-open tracking, and Unity Ads start-up and display. Each is read back
 * through state recorded on Social, Upsight and Advertisement.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void MenuSignsInAndReportsTheHighScoreAndTheAchievementsItMeets()
    {
        PlayerPrefs.SetInt("HighScore", 3);
        Level(0);
        Host.Frame();
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(3, Social.reportedScores["LEADERBOARD_ID"]);
        // A high score of 3 is reported to the leaderboard and meets exactly the three listed
        // achievements.
        Assert.Equal(new[] { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_2", "ACHIEVEMENT_ID_3" }, Social.reportedProgress.Keys);
    }

    [Fact]
    public void MenuStartsUpsightAndUnityAdsAndReportsAnAppOpenOnResume()
    {
        Level(0);
        Host.Frame();
        Assert.NotEmpty(Upsight.initTokens);
        Assert.Equal(new[] { "game_callad" }, Upsight.contentRequests);
        var opens = Upsight.appOpens;
        Assert.True(opens > 0);
        var services = Find("services");
        // Pausing must not count an app open, and resuming counts exactly one.
        services.SendMessage("OnApplicationPause", true);
        Assert.Equal(opens, Upsight.appOpens);
        services.SendMessage("OnApplicationPause", false);
        Assert.Equal(opens + 1, Upsight.appOpens);
        Assert.Equal("YOUR_GAME_ID", Advertisement.gameId);
        Assert.False(Advertisement.testMode);
        Assert.Equal(1, Advertisement.adsShown);
    }

    [Fact]
    public void TheAdWaitsUntilUnityAdsIsReadyWhicheverStartsFirst()
    {
        // The ad caller is created before the initializer, and within 0.1 seconds exactly one ad
        // must have been shown.
        Levels.Make("ad", new Vector3(0, 0, 0)).Add<unity_ads_call_ad>();
        Levels.Make("ads", new Vector3(0, 0, 0)).Add<unity_ads_init>();
        Host.Run(0.1f);
        Assert.Equal(1, Advertisement.adsShown);
    }
}
