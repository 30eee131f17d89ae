/*
 * Checks the main menu scene: buttons that depend on saved prefs, the fading level loader, the
 * prefs-reset control and the music object that outlives level loads. Each test sets PlayerPrefs
 * or component fields, then loads level 0 or builds objects, and then advances time with
 * Host.Frame or Host.Run before asserting. Prefs are written before Level(0) in the tests that
 * depend on them.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuShowsTheSavedHighScoreAndTheTutorialButtonToANewPlayer()
    {
        // A high score of 4 with no TutorialCompleted key is the new-player case: the label must
        // read 4 and only the tutorial button may exist.
        PlayerPrefs.SetInt("HighScore", 4);
        Level(0);
        Host.Frame();
        Assert.Equal("4", Get<GUIText>(Find("high_score")).text);
        Assert.NotNull(Find("tutorial_button"));
        Assert.Null(Find("play_button"));
    }

    [Fact]
    public void MenuShowsThePlayButtonOnceTheTutorialIsCompleted()
    {
        PlayerPrefs.SetInt("TutorialCompleted", 1);
        Level(0);
        Host.Frame();
        Assert.NotNull(Find("play_button"));
        Assert.Null(Find("tutorial_button"));
    }

    [Fact]
    public void ButtonSetsTheLevelAndTheFadeLoadsItAfterLoadLevelInSeconds()
    {
        Level(0);
        Host.Run(1);
        // One second after start the fade alpha is expected near 0.7, so it is checked within a
        // small band rather than for equality.
        Assert.InRange(GUI.color.a, 0.69f, 0.71f);
        var button = Find("tutorial_button");
        button.SendMessage("OnMouseUp");
        Assert.Equal(1, load_level_fade.levelToLoad);
        Assert.True(Get<AudioSource>(button).isPlaying);
        // The load is bracketed in time: 1.9 seconds after the click level 0 is still loaded with
        // alpha above 0.9, and by 2.1 seconds level 1, the value the click wrote to levelToLoad,
        // is loaded.
        Host.Run(1.9f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(GUI.color.a > 0.9f);
        Host.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void DelayedFadeWaitsDelayFadeTimeFirstAndInstantLoadLoadsAtStart()
    {
        var camera = Levels.MainCamera(new Vector3(0, 0, 0));
        var fade = Get<load_level_fade>(camera);
        fade.delayFadeOut = true;
        fade.delayFadeTime = 1;
        load_level_fade.levelToLoad = 2;
        Host.Run(2);
        camera.SendMessage("fadeOut");
        // With delayFadeTime 1, alpha stays below 0.5 at 1.5 seconds after fadeOut, and level 2
        // loads between 2.9 and 3.1 seconds.
        Host.Run(1.5f);
        Assert.True(GUI.color.a < 0.5f);
        Host.Run(1.4f);
        Assert.Equal(0, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.Equal(2, Application.loadedLevel);

        var instant = Levels.Make("loader", new Vector3(0, 0, 0)).Add<load_level_fade>();
        instant.instantLoadLevel = true;
        instant.instantLoadLevelNumber = 3;
        Host.Frame();
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void PrefsAreWipedOnEveryTwentiethClickUpToTheHundredthOnly()
    {
        var reset = Levels.Make("reset", new Vector3(0, 0, 0)).Add<debug_reset_playersprefs>();
        Host.Frame();
        for (var click = 1; click <= 120; click++)
        {
            PlayerPrefs.SetInt("HighScore", 7);
            reset.SendMessage("OnMouseUp");
            // Worked example: clicks 20 and 100 reset HighScore to 0, click 19 keeps 7, and click
            // 120 keeps 7 because only clicks up to 100 wipe.
            Assert.Equal(click % 20 == 0 && click <= 100 ? 0 : 7, PlayerPrefs.GetInt("HighScore"));
        }
    }

    [Fact]
    public void MusicPlaysInLevelZeroLastsThroughLoadsAndASecondOneIsDestroyed()
    {
        Level(0);
        Host.Frame();
        var music = Find("Music");
        Assert.True(Get<AudioSource>(music).isPlaying);
        // Loading level 3 must keep the same Music object, and after a return to level 0 and one
        // frame only that original object has the tag.
        Application.LoadLevel(3);
        Assert.Same(music, Find("Music"));
        Application.LoadLevel(0);
        Host.Frame();
        Assert.Equal(new[] { music }, GameObject.FindGameObjectsWithTag("Music"));
        Assert.NotNull(Get<dont_destroy>(music));
    }
}
