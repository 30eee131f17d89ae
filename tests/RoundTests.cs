/*
 * Covers the gem round loop: the player takes a gem, the gem orbits, and it is returned to its
 * matching pedestal. Four returns start the next round, which re-rolls spawner placements and mob
 * activation. The static game_manager fields ItemInHand, PickupsCollected, RoundNumber and
 * ResetPickupSpawners carry the state the tests read or set. The placement and mob tests raise
 * ResetPickupSpawners for a single frame and then clear it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    [Fact]
    public void PlayerTakesAGemThatOrbitsAndReturnsItToItsOwnPedestal()
    {
        Level(3);
        Host.Frame();
        var gem = Find("gem_diamond");
        var spawner = Find("spawn_diamond");
        var player = Find("Player").transform;
        var spawnerHeight = spawner.transform.position.y;
        // Taking the gem unparents it and plays its sound. One frame later the spawner has dropped
        // 0.07 and the gem sits 2 units from the player.
        Touch(gem, player.gameObject);
        Assert.True(game_manager.ItemInHand);
        Assert.Null(gem.transform.parent);
        Assert.True(Get<AudioSource>(gem).isPlaying);
        Host.Frame();
        Assert.Equal(spawnerHeight - 0.07f, spawner.transform.position.y, 3);
        Assert.Equal(2, Vector3.Distance(gem.transform.position, player.position), 3);
        Host.Run(5);
        // After five seconds of carrying, the spawner is deactivated.
        Assert.False(spawner.activeSelf);
        Touch(gem, Find("pedestal_diamond"));
        Assert.NotNull(Find("pedestal_diamond_lit"));
        Assert.Equal(1, game_manager.PickupsCollected);
        Assert.False(game_manager.ItemInHand);
        var height = gem.transform.position.y;
        Host.Frame();
        // A returned gem rises on the next frame and has its BoxCollider disabled.
        Assert.True(gem.transform.position.y > height);
        Assert.False(Get<BoxCollider>(gem).enabled);
    }

    [Fact]
    public void AHeldGemBlocksASecondAndOnlyItsOwnPedestalTakesItAndCountsAboveThreeStay()
    {
        Level(3);
        Host.Frame();
        Touch(Find("gem_diamond"), Find("Player"));
        // A second gem stays parented while one is held, and a wrong pedestal leaves both the held
        // gem and the count unchanged.
        Touch(Find("gem_circle"), Find("Player"));
        Assert.NotNull(Find("gem_circle").transform.parent);
        Touch(Find("gem_diamond"), Find("pedestal_circle"));
        Assert.True(game_manager.ItemInHand);
        Assert.Equal(0, game_manager.PickupsCollected);
        // With the count already at 5, a correct return clears ItemInHand but leaves the count at
        // 5.
        game_manager.PickupsCollected = 5;
        Touch(Find("gem_diamond"), Find("pedestal_diamond"));
        Assert.False(game_manager.ItemInHand);
        Assert.Equal(5, game_manager.PickupsCollected);
    }

    [Fact]
    public void FourReturnedGemsStartRoundTwoAndGoBackUnderTheirSpawners()
    {
        Level(3);
        var manager = Get<game_manager>(Find("game_manager"));
        Touch(Find("gem_diamond"), Find("Player"));
        // 5.1 seconds is just past the five-second point at which the spawner switches off.
        Host.Run(5.1f);
        Assert.False(manager.SpawnerObject1.activeSelf);
        ReturnAllGems();
        Assert.True(game_manager.ResetPickupSpawners);
        Assert.True(manager.PedestalResetParticleParent.activeSelf);
        Assert.False(manager.PedestalParticle4Object.activeSelf);
        Host.Frame();
        Assert.NotNull(Find("new_high_score"));
        Host.Run(1.5f);
        Assert.False(game_manager.ResetPickupSpawners);
        // After the 1.5-second round start, RoundNumber is 2, HighScore is 1 and every gem is back
        // under its own spawner. Six seconds later the banner and the reset particles are gone.
        Assert.Equal(2, game_manager.RoundNumber);
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
        foreach (var kind in Levels.Kinds)
            Assert.Same(Find("spawn_" + kind).transform, Find("gem_" + kind).transform.parent);
        Host.Run(6);
        Assert.Null(Find("new_high_score"));
        Assert.False(manager.PedestalResetParticleParent.activeSelf);
    }

    [Fact]
    public void OutsideLevelThreeARoundLeavesTheGemsAndTheHighScore()
    {
        // The scene is built with Levels.Build instead of Level. The round still advances, but the
        // test expects no high score, no banner and gems left unparented.
        Levels.Build(3);
        Find("Player").SendMessage("OnCollisionStay", new Collision(Find("ground")));
        ReturnAllGems();
        Host.Run(1.5f);
        Assert.Equal(2, game_manager.RoundNumber);
        Assert.Equal(0, PlayerPrefs.GetInt("HighScore"));
        Assert.Null(Find("new_high_score"));
        Assert.Null(Find("gem_diamond").transform.parent);
    }

    [Fact]
    public void ANewRoundMovesEachSpawnerToThePlacementItsDiceRollNamesOneSecondLater()
    {
        Level(3);
        var start = Find("spawn_square").transform.position;
        ReturnAllGems();
        // The move is bracketed in time: the spawner is unchanged at 0.9 seconds and moved by 1.2.
        Host.Run(0.9f);
        Assert.True(Find("spawn_square").transform.position == start);
        Host.Run(0.3f);
        foreach (var kind in Levels.Kinds)
        {
            var spawner = Find("spawn_" + kind);
            var roll = Get<round_start_new_placement>(spawner).DiceRoll;
            // Rolls fall in 1 to 9, and each spawner must land on spawn_placement_<kind>_<roll>.
            Assert.InRange(roll, 1, 9);
            Assert.True(spawner.transform.position == Find("spawn_placement_" + kind + "_" + roll).transform.position);
        }
    }

    [Fact]
    public void EveryDiceRollPlacesEachSpawnerAtThePointItNames()
    {
        // Placement n of kind i sits at (n, 0, i), so all 36 points are distinct and a wrong roll
        // or kind lands elsewhere.
        for (var i = 0; i < 4; i++)
            for (var n = 1; n <= 9; n++)
                Levels.Make("spawn_placement_" + Levels.Kinds[i] + "_" + n, new Vector3(n, 0, i));
        var spawners = Levels.Kinds.Select(kind => Levels.Make("spawn_" + kind, new Vector3(0, 0, 0)).Add<round_start_new_placement>()).ToList();
        // Forty rounds cover many rolls. Each round raises ResetPickupSpawners for exactly one
        // frame and then waits 2.6 seconds.
        for (var round = 0; round < 40; round++)
        {
            game_manager.ResetPickupSpawners = true;
            Host.Frame();
            game_manager.ResetPickupSpawners = false;
            Host.Run(2.6f);
            foreach (var spawner in spawners)
                Assert.True(spawner.transform.position == Find(spawner.gameObject.name.Replace("spawn_", "spawn_placement_") + "_" + spawner.DiceRoll).transform.position);
        }
    }

    [Fact]
    public void MobsActivateWhenTheRollIsUnderTheRoundNumberCappedFromRoundTen()
    {
        var spawn = Levels.Make("mob_spawn", new Vector3(0, 0, 0));
        var mobs = spawn.Add<round_start_activate_mobs>();
        mobs.ChildObject = Levels.Make("mob", new Vector3(0, 0, 0), spawn.transform, false);
        foreach (var round in new[] { 1, 2, 5, 9, 12 })
            for (var trial = 0; trial < 60; trial++)
            {
                // The mob is reset to inactive before every trial, so each assertion reflects only
                // that round's roll.
                mobs.ChildObject.SetActive(false);
                game_manager.RoundNumber = round;
                game_manager.ResetPickupSpawners = true;
                Host.Frame();
                game_manager.ResetPickupSpawners = false;
                Host.Run(2.1f);
                // The mob activates when its roll is below min(round, 9). Round 5 needs a roll
                // under 5, and round 12 uses 9, the same bound as round 9.
                Assert.Equal(mobs.DiceRoll < Math.Min(round, 9), mobs.ChildObject.activeSelf);
            }
    }
}
