using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, empty PlayerPrefs and the game's statics at their defaults,
/// and leaves no saved PlayerPrefs behind for the next run of the game.</summary>
public abstract class GameTest : System.IDisposable
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        game_manager.RoundNumber = 1;
        game_manager.PickupsCollected = game_manager.FinalScore = 0;
        game_manager.ItemInHand = game_manager.ResetPickupSpawners = game_manager.GuiInteractionIsHappening = false;
        controller_player.PlayerDead = controller_player.Walking = marker_behavior.AutoRun = false;
        camera_follow_player.ZoomLevel1 = true;
        camera_follow_player.ZoomLevel2 = camera_follow_player.ZoomLevel3 = camera_follow_player.ZoomLevelReset = false;
        camera_follow_player.GUIZoomLevel1 = camera_follow_player.GUIZoomLevel2 = false;
        camera_follow_player.GUIZoomLevel3 = camera_follow_player.GUIZoomLevelReset = false;
        load_level_fade.levelToLoad = 1;
        ScoreInit.score = TimeInit.timing = 0;
    }

    public void Dispose() => PlayerPrefs.DeleteAll();

    /// <summary>Loads a level of the example's game, as the program starts it; in level 3 the player stands on the ground.</summary>
    protected static void Level(int level)
    {
        Host.LevelLoader = Levels.Build;
        Application.LoadLevel(level);
        if (level == 3) Find("Player").SendMessage("OnCollisionStay", new Collision(Find("ground")));
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static void Touch(GameObject target, GameObject other) =>
        target.SendMessage("OnCollisionEnter", new Collision(other));

    protected static T Get<T>(GameObject owner) where T : Component => (T) owner.GetComponent(typeof(T));

    /// <summary>Takes each gem from its spawner and returns it to its own pedestal, a frame apart.</summary>
    protected static void ReturnAllGems()
    {
        foreach (var kind in Levels.Kinds)
        {
            Touch(Find("gem_" + kind), Find("Player"));
            Host.Frame();
            Touch(Find("gem_" + kind), Find("pedestal_" + kind));
            Host.Frame();
        }
    }
}
