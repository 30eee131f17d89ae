/*
 * Exercises the effect and menu-animation scripts: each test builds objects with Levels.Make and
 * fills the fields a scene would set. It then drives time with Host.Frame, Host.Run and the Input
 * class and checks positions, rotations, text, scale and whether objects still exist.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
    [Fact]
    public void CasterMovesItsMarkerSpawnsAtMostEveryCooldownAndWrapsTheSelection()
    {
        var camera = Levels.Make("camera", new Vector3(0, 10, 0));
        camera.tag = "MainCamera";
        camera.Add<Camera>();
        // The camera sits 10 above the origin looking straight down, so the pointer at (400, 300),
        // the middle of an 800 by 600 screen, lands on the centre of the floor box, whose top is
        // at y 0.5.
        camera.transform.rotation = Quaternion.LookRotation(Vector3.down, Vector3.forward);
        Levels.Make("floor", new Vector3(0, 0, 0)).Add<BoxCollider>().size = new Vector3(20, 1, 20);
        var caster = Levels.Make("caster", new Vector3(0, 0, 0)).Add<SM_effectCaster>();
        caster.moveThis = Levels.Make("cursor", new Vector3(5, 5, 5));
        caster.writeThis = Levels.Make("label", new Vector3(0, 0, 0)).Add<GUIText>();
        caster.createThis = new[] { "fx_a", "fx_b", "fx_c" }.Select(name => Levels.Make(name, new Vector3(0, 0, 0), null, false)).ToArray();
        // The templates are inactive, so FindGameObjectsWithTag skips them and only the spawned
        // clones are counted below.
        foreach (var effect in caster.createThis) effect.tag = "fx";
        Input.mousePosition = new Vector3(400, 300, 0);
        Host.Frame();
        Assert.Equal("2 fx_c", caster.writeThis.text);
        Assert.True(caster.moveThis.transform.position == new Vector3(0, 0.5f, 0));
        Input.Press(KeyCode.Mouse0);
        Host.Run(0.5f);
        var spawned = GameObject.FindGameObjectsWithTag("fx");
        // Holding the button for half a second must give three or four clones, all of the
        // selection, which starts on index 2.
        Assert.InRange(spawned.Length, 3, 4);
        Assert.All(spawned, clone => Assert.Equal("fx_c(Clone)", clone.name));
        Input.Release(KeyCode.Mouse0);
        Input.Press(KeyCode.UpArrow);
        Host.Frame();
        // Up from index 2 wraps to 0, and down from 0 later wraps back to 2.
        Assert.Equal("0 fx_a", caster.writeThis.text);
        Input.Release(KeyCode.UpArrow);
        Host.Run(0.2f);
        Input.Press(KeyCode.DownArrow);
        Host.Frame();
        Assert.Equal("2 fx_c", caster.writeThis.text);
    }

    [Fact]
    public void EffectsDestroyThemselvesScaleRandomlyRandomiseTheirClipSpeedAndRotate()
    {
        var effect = Levels.Make("effect", new Vector3(0, 0, 0));
        effect.Add<SM_destroyThisTimed>().destroyTime = 1;
        effect.Add<Animation>().clip = new AnimationClip { name = "burst" };
        effect.Add<SM_animSpeedRandomizer>();
        effect.Add<SM_randomScale>();
        effect.Add<SM_rotateThis>();
        Host.Frame();
        var scale = effect.transform.localScale;
        Assert.InRange(scale.x, 1, 2);
        Assert.True(scale.y == scale.x && scale.z == scale.x);
        // One random factor between 1 and 2 scales all three axes, and the clip speed falls
        // between 0.7 and 1.5.
        Assert.InRange(Get<Animation>(effect)["burst"].speed, 0.7f, 1.5f);
        Host.Run(59 / 60f);
        Assert.True(effect);
        // Just short of destroyTime 1 the object still exists and has made a quarter turn about x,
        // with forward pointing straight down; 0.2 s later it is gone.
        Assert.True(Vector3.Distance(effect.transform.rotation * Vector3.forward, new Vector3(0, -1, 0)) < 0.01f);
        Host.Run(0.2f);
        Assert.False(effect);
    }

    [Fact]
    public void MenuLightsSlideAndResetAtTheirThresholds()
    {
        var beacon = Levels.Make("beacon", new Vector3(0, 0, 0)).Add<light_beacon>();
        beacon.StartingY = 0;
        var light = Levels.Make("light", new Vector3(0, 0, 0)).Add<polish_menu_light>();
        light.StartingX = 0;
        light.ResetThresholdX = 2;
        Host.Run(1);
        Assert.Equal(-1, beacon.transform.position.y, 3);
        Assert.Equal(1, light.transform.position.x, 3);
        Host.Run(1.05f);
        Assert.InRange(beacon.transform.position.y, -0.1f, 0);
        // The beacon falls and the light slides one unit a second; by 2.05 s each is within 0.1 of
        // its start, having been put back at its threshold.
        Assert.InRange(light.transform.position.x, 0, 0.1f);
    }

    [Fact]
    public void MenuRotationsAndTheMarkerTurnByDegreesPerSecondAndTheSpeedSwingsInTwoSecondPhases()
    {
        var spin = Levels.Make("spin", new Vector3(0, 0, 0)).Add<rotate>();
        spin.RotateSpeed = 60;
        var marker = Levels.Make("marker", new Vector3(0, 0, 0)).Add<marker_behavior>();
        marker.RotateSpeed = 60;
        var still = Levels.Make("still", new Vector3(0, 0, 0)).Add<rotate>();
        still.RotateLeft = true;
        var swing = Levels.Make("swing", new Vector3(0, 0, 0)).Add<polish_menu_rotation>();
        swing.Phase1StartInXSeconds = 1;
        Host.Run(1);
        var turned = 30 * System.Math.PI / 180;
        // With RotateSpeed 60 both have turned 30 degrees in one second: spin about x, taking
        // forward to (0, -sin 30°, cos 30°), and the marker about z.
        Assert.True(Vector3.Distance(spin.transform.rotation * Vector3.forward, new Vector3(0, -(float) System.Math.Sin(turned), (float) System.Math.Cos(turned))) < 0.001f);
        Assert.True(Vector3.Distance(marker.transform.rotation * Vector3.right, new Vector3((float) System.Math.Cos(turned), (float) System.Math.Sin(turned), 0)) < 0.001f);
        // A quarter of the speed, which falls by RotationScale each frame: 0.25 * (1 - 0.01k) / 60 degrees in frame k.
        Assert.Equal(System.Math.Sin(0.25 * 41.7 / 60 * System.Math.PI / 180), -(swing.transform.rotation * Vector3.forward).y, 5);
        Assert.True(Vector3.Distance(still.transform.rotation * Vector3.forward, Vector3.forward) < 0.001f);
        Host.Run(2.5f);
        var low = swing.RotateSpeed;
        Assert.True(swing.RotationAccelerate);
        Host.Run(1);
        Assert.True(swing.RotateSpeed > low);
        Host.Run(1);
        // By 3.5 s the speed is accelerating and it rises over the next second; by 5.5 s that
        // phase has ended.
        Assert.False(swing.RotationAccelerate);
        Assert.True((swing.transform.rotation * Vector3.forward).y != 0);
    }
}
