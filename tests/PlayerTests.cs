/*
 * Exercises the player controls on level 3: the click-driven ground marker and auto-run, walking
 * to the marker with audio and animation, sinking and the death swap, and the camera zoom cycle
 * driven by key, scroll wheel and button. Tests set static flags such as
 * game_manager.GuiInteractionIsHappening or marker_behavior.AutoRun directly. They feed input
 * through Input.mousePosition, Input.Press and Input.scrollWheel before advancing frames.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    /// <summary>
    /// Returns where the ray through a screen pixel meets the horizontal plane at y = 0.01, the
    /// height the marker is asserted to keep. This gives the expected target of a click.
    /// </summary>
    static Vector3 PointedGround(Vector3 pixel)
    {
        var ray = Camera.main.ScreenPointToRay(pixel);
        new Plane(Vector3.up, new Vector3(0, 0.01f, 0)).Raycast(ray, out var distance);
        return ray.GetPoint(distance);
    }

    [Fact]
    public void HeldClickMovesTheMarkerTowardThePointedGroundUnlessAGuiElementHasThePointer()
    {
        Level(3);
        Host.Frame();
        var marker = Find("Marker").transform;
        Input.mousePosition = new Vector3(600, 200, 0);
        var target = PointedGround(Input.mousePosition);
        var start = marker.position;
        Input.Press(KeyCode.Mouse0);
        Host.Frame();
        // One held-click frame must move the marker exactly 5/60 of the way from its start to the
        // pointed ground.
        Assert.True(marker.position == Vector3.Lerp(start, target, 5 / 60f));
        Assert.Equal(0.01f, marker.position.y);
        // Once the GUI flag is raised, half a second of held click must leave the marker where it
        // was.
        game_manager.GuiInteractionIsHappening = true;
        var held = marker.position;
        Host.Run(0.5f);
        Assert.True(marker.position == held);
    }

    [Fact]
    public void AutoRunPinsTheMarkerToThePlayerAndAClickCancelsIt()
    {
        Level(3);
        marker_behavior.AutoRun = true;
        Host.Frame();
        var marker = Find("Marker").transform;
        Assert.Same(Find("Player").transform, marker.parent);
        // Two frames run after the press, and by then auto-run must be off and the marker detached
        // from the player.
        Input.Press(KeyCode.Mouse0);
        Host.Frame();
        Host.Frame();
        Assert.False(marker_behavior.AutoRun);
        Assert.Null(marker.parent);
    }

    [Fact]
    public void PlayerWalksToTheMarkerWithFootstepsAndRunsThenIdles()
    {
        Level(3);
        var player = Find("Player");
        Find("Marker").transform.position = new Vector3(3, 0.01f, 1);
        Host.Frame();
        // The first frame moves the player exactly 0.1 units from the origin toward the marker's x
        // and z. The target y is 0, so the marker's 0.01 height is not followed.
        Assert.True(player.transform.position == Vector3.MoveTowards(new Vector3(0, 0, 0), new Vector3(3, 0, 1), 0.1f));
        Assert.True(controller_player.Walking);
        Assert.True((player.transform.rotation * Vector3.forward).x > 0);
        Assert.True(Get<AudioSource>(player).isPlaying);
        // Footstep volume is only bounded to the range 0.15 to 0.5, not fixed.
        Assert.InRange(Get<AudioSource>(player).volume, 0.15f, 0.5f);
        Host.Frame();
        Assert.True(Get<Animator>(player).GetCurrentAnimatorStateInfo(0).IsName("Run"));
        // The distance to (3, 0, 1) is about 3.16, and one more second must end with the player
        // exactly on it, then idle a frame later.
        Host.Run(1);
        Assert.True(player.transform.position == new Vector3(3, 0, 1));
        Host.Frame();
        Assert.False(controller_player.Walking);
        Assert.True(Get<Animator>(player).GetCurrentAnimatorStateInfo(0).IsName("Idle"));
    }

    [Fact]
    public void PlayerSinksWithoutACollisionAndSwapsToItsDeathObjectOnce()
    {
        Level(3);
        var player = Find("Player");
        player.SendMessage("OnCollisionExit", new Collision(Find("ground")));
        Host.Frame();
        Host.Frame();
        // Two frames without ground contact put the player at y = -0.4, and setting PlayerDead
        // must leave it there.
        Assert.Equal(-0.4f, player.transform.position.y, 4);
        var mesh = Find("player_mesh");
        controller_player.PlayerDead = true;
        Host.Frame();
        Assert.False(mesh.activeSelf);
        Assert.NotNull(Find("player_dead"));
        Assert.Equal(-0.4f, player.transform.position.y, 4);
        // Reactivating the mesh after the swap must not hide it again, so the death swap happens
        // once.
        mesh.SetActive(true);
        Host.Frame();
        Assert.True(mesh.activeSelf);
    }

    [Fact]
    public void ZoomKeyCyclesOneTwoThreeAndResetWhileTheCameraFollowsThePlayer()
    {
        Level(3);
        var camera = Find("Main Camera");
        var follow = Get<camera_follow_player>(camera);
        follow.ZoomButton = KeyCode.UpArrow;
        var player = Find("Player").transform;
        Host.Frame();
        // The expected offset (20, 25 - y, -20) puts the camera at height 25 whatever the player's
        // height.
        Assert.True(camera.transform.position == player.position + new Vector3(20, 25 - player.position.y, -20));
        // Each press followed by 1.5 seconds steps the height to 51, 76, then 24, after which
        // ZoomLevel1 is set again.
        foreach (var height in new[] { 51, 76, 24 })
        {
            Input.Press(KeyCode.UpArrow);
            Host.Frame();
            Input.Release(KeyCode.UpArrow);
            Host.Run(1.5f);
            Assert.Equal(height, follow.CameraHeight);
            Assert.Equal(height, camera.transform.position.y);
        }
        Assert.True(camera_follow_player.ZoomLevel1);
    }

    [Fact]
    public void ScrollAndTheZoomButtonAdvanceTheSameCycle()
    {
        Level(3);
        var button = Levels.Make("zoom", new Vector3(0, 0, 0));
        button.Add<AudioSource>();
        button.Add<gui_button_zoom>();
        Host.Frame();
        // A negative scroll advances the cycle like the key. The button then steps level 2 to 3
        // and then to reset, which becomes level 1 within 0.2 seconds, so a further click goes to
        // level 2.
        Input.scrollWheel = -0.1f;
        Host.Frame();
        Assert.True(camera_follow_player.ZoomLevel2);
        button.SendMessage("OnMouseUp");
        Host.Frame();
        Assert.True(camera_follow_player.ZoomLevel3 && !camera_follow_player.ZoomLevel2);
        button.SendMessage("OnMouseUp");
        Host.Frame();
        Assert.True(camera_follow_player.ZoomLevelReset);
        Host.Run(0.2f);
        Assert.True(camera_follow_player.ZoomLevel1 && !camera_follow_player.ZoomLevelReset);
        button.SendMessage("OnMouseUp");
        Host.Frame();
        Assert.True(camera_follow_player.ZoomLevel2);
    }

    [Fact]
    public void AutoRunButtonTurnsAutoRunOnShowsItsStateAndFlagsGuiInteraction()
    {
        var button = Levels.Make("auto_run", new Vector3(0, 0, 0));
        button.Add<GUITexture>();
        button.Add<AudioSource>();
        button.Add<gui_button_auto_run>();
        Host.Frame();
        // The button starts red and turns green a frame after a click. Entering it raises the GUI
        // flag, and the click clears the flag and sets AutoRun, which a second click leaves on.
        Assert.Equal(Color.red, Get<GUITexture>(button).color);
        button.SendMessage("OnMouseEnter");
        Assert.True(game_manager.GuiInteractionIsHappening);
        button.SendMessage("OnMouseUp");
        Assert.False(game_manager.GuiInteractionIsHappening);
        Assert.True(marker_behavior.AutoRun);
        Host.Frame();
        Assert.Equal(Color.green, Get<GUITexture>(button).color);
        button.SendMessage("OnMouseUp");
        Assert.True(marker_behavior.AutoRun);
    }
}
