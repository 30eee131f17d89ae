/*
 * Tests the GUI scripts: the round label, the tutorial sequence, an element that follows the
 * pointer and a screen-anchored texture. Each is built alone or by Level(3) and driven by frames,
 * sent messages, and the static pointer and Screen size.
 */
using UnityEngine;
using Xunit;

public class GuiTests : GameTest
{
    [Fact]
    public void RoundLabelFadesInOutAfterFadeOutInXSecondsAndRestartsOnANewRound()
    {
        Level(3);
        var label = Get<GUIText>(Find("round_label"));
        Host.Frame();
        Assert.Equal("Round 1", label.text);
        Assert.Equal(0.05f, label.color.a, 3);
        Host.Run(1);
        // The label fades in over about a second, from 0.05 after the first frame, while the
        // counter shows finished rounds, 0 during round 1.
        Assert.Equal(1, label.color.a, 3);
        Assert.Equal("Rounds Completed 0", Get<GUIText>(Find("rounds_completed")).text);
        ReturnAllGems();
        Host.Frame();
        Assert.Equal("Round 2", label.text);
        // Returning every gem ends the round: the label names round 2 and fades in again, and 4.5
        // s after that it has faded out.
        Assert.True(label.color.a < 0.1f);
        Assert.Equal("Rounds Completed 1", Get<GUIText>(Find("rounds_completed")).text);
        Host.Run(1);
        Assert.Equal(1, label.color.a, 3);
        Host.Run(4.5f);
        Assert.True(label.color.a <= 0);
    }

    [Fact]
    public void RoundLabelFadesOutWhenAsked()
    {
        var label = Levels.Make("label", new Vector3(0, 0, 0));
        label.Add<GUIText>();
        label.Add<gui_nonphysical_gui_manager>();
        Host.Run(10);
        Assert.Equal(1, Get<GUIText>(label).color.a, 3);
        label.SendMessage("BeginFadeOut");
        Host.Run(0.5f);
        // Without a round ending the label stays opaque until it is sent BeginFadeOut, then fades
        // out within half a second.
        Assert.True(Get<GUIText>(label).color.a <= 0);
    }

    [Fact]
    public void TutorialFadesItsFirstSpriteShowsEachStepSavesAndLoadsTheGame()
    {
        Get<load_level_fade>(Levels.MainCamera(new Vector3(0, 0, 0))).loadLevelInSeconds = 1;
        var tutorial = Levels.Make("tutorial", new Vector3(0, 0, 0)).Add<tutorial_manager>();
        tutorial.Object1 = Levels.Make("Object1", new Vector3(0, 0, 0));
        var sprite = tutorial.Object1.Add<SpriteRenderer>();
        tutorial.Object1.Add<gui_physical_gui_manager>();
        for (var i = 2; i <= 7; i++)
            typeof(tutorial_manager).GetField("Object" + i).SetValue(tutorial, Levels.Make("Object" + i, new Vector3(0, 0, 0), null, false));
        Host.Run(1);
        Assert.Equal(1, sprite.color.a, 3);
        game_manager.PickupsCollected = 4;
        Host.Frame();
        Host.Run(1.05f);
        Assert.True(sprite.color.a <= 0);
        // Four pickups fade the first sprite out in about a second and show Object2 only.
        Assert.True(tutorial.Object2.activeSelf && !tutorial.Object3.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("TutorialCompleted"));
        for (var i = 3; i <= 7; i++)
        {
            Host.Run(4);
            Assert.True(((GameObject) typeof(tutorial_manager).GetField("Object" + i).GetValue(tutorial)).activeSelf);
        }
        // Each later step shows 4 s after the one before, and completion is saved only once
        // Object7 shows.
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCompleted"));
        Host.Run(3.9f);
        Assert.Equal(0, Application.loadedLevel);
        Host.Run(0.2f);
        // Level 3 loads between 3.9 and 4.1 s after the last step.
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void GuiElementGlidesTowardHalfThePointerWhilePressedAndHomeWhenReleased()
    {
        var element = Levels.Make("element", new Vector3(10, 10, 0));
        element.Add<gui_controller>().MoveSpeed = 10;
        // A frame runs first, so the element has started at (10, 10) before it is pressed.
        Host.Frame();
        Input.mousePosition = new Vector3(800, 600, 0);
        element.SendMessage("OnMouseDown");
        Assert.True(game_manager.GuiInteractionIsHappening);
        Host.Run(2);
        // While pressed it glides to half the pointer position, (400, 300) for (800, 600), and
        // press and release set and clear GuiInteractionIsHappening.
        Assert.True(Vector3.Distance(element.transform.position, new Vector3(400, 300, 0)) < 0.001f);
        element.SendMessage("OnMouseUp");
        Assert.False(game_manager.GuiInteractionIsHappening);
        Host.Run(2);
        Assert.True(Vector3.Distance(element.transform.position, new Vector3(10, 10, 0)) < 0.001f);
    }

    [Fact]
    public void GuiTextureIsAnchoredFromTheScreenSize()
    {
        var texture = Levels.Make("texture", new Vector3(0, 0, 0));
        var inset = texture.Add<GUITexture>();
        var place = texture.Add<gui_texture_place_on_screen>();
        place.AnchorCenter = true;
        place.XPixelOffset = 100;
        place.YPixelOffset = 50;
        Host.Frame();
        // Centre anchoring on an 800 by 600 screen: 400 - 100 = 300 and 300 - 50 = 250.
        Assert.Equal(new Rect(300, 250, 0, 0), inset.pixelInset);
        place.AnchorCenter = false;
        place.AnchorBottomRight = true;
        Screen.width = 1000;
        Host.Frame();
        // Bottom-right anchoring on a 1000-wide screen: 1000 - 100 = 900 and 0 - 50 = -50.
        Assert.Equal(new Rect(900, -50, 0, 0), inset.pixelInset);
    }
}
