/*
 * Tests the enemy controller: Enemy sets up an enemy with an Animator, fixed distances and an
 * inactive replacement for its death, aimed at one player object. Each test then moves the player
 * or the enemy, sends collision messages through Touch, and reads the enemy's flags, its Animator
 * state and the static controller_player.PlayerDead.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    readonly GameObject player = Levels.Make("Player", new Vector3(0, 0, 0));

    controller_npc Enemy(Vector3 position)
    {
        player.tag = "Player";
        var enemy = Levels.Make("enemy", position);
        var npc = enemy.Add<controller_npc>();
        npc.AnimState = enemy.Add<Animator>();
        npc.PlayerObject = player;
        npc.PlayerTransform = player.transform;
        npc.AgroDistance = 5;
        npc.AgroStopDistance = 1;
        npc.ChaseStopDistance = 10;
        npc.RunSpeed = 6;
        // An inactive child of the enemy, which the enemy's death shows.
        npc.DeadReplaceObject = Levels.Make("enemy_dead", position, enemy.transform, false);
        return npc;
    }

    static bool Plays(controller_npc npc, string state) => npc.AnimState.GetCurrentAnimatorStateInfo(0).IsName(state);

    [Fact]
    public void EnemyWalksChasesAttacksKillsOnTouchAndDiesOnceAllPickupsAreIn()
    {
        var npc = Enemy(new Vector3(8, 0, 0));
        npc.Walk = true;
        Host.Frame();
        Assert.True(Plays(npc, "Walk"));
        // At 8 the player is beyond AgroDistance 5: the enemy plays Walk without moving in one
        // frame, and its touch is harmless.
        Assert.True(npc.transform.position == new Vector3(8, 0, 0));
        Touch(npc.gameObject, player);
        Assert.False(controller_player.PlayerDead);
        npc.transform.position = new Vector3(4, 0, 0);
        Host.Frame();
        Assert.True(npc.Agro);
        // Within 5 it chases, and one frame moves it 0.1, which is RunSpeed 6 over a 1/60 s frame.
        Assert.Equal(4 - 0.1f, npc.transform.position.x, 4);
        Host.Run(1);
        Assert.InRange(npc.transform.position.x, 0.9f, 1);
        // It halts between 0.9 and 1 from the player, at AgroStopDistance 1, and attacks; now a
        // touch kills.
        Assert.True(Plays(npc, "Attack_1"));
        Touch(npc.gameObject, player);
        Assert.True(controller_player.PlayerDead);
        game_manager.PickupsCollected = 4;
        Host.Frame();
        // Four collected pickups kill the enemy; after that it neither follows the player nor
        // kills on touch.
        Assert.True(npc.Dead);
        Assert.True(npc.DeadReplaceObject.activeSelf);
        controller_player.PlayerDead = false;
        var fallen = npc.transform.position;
        player.transform.position = new Vector3(-3, 0, 0);
        Host.Run(1);
        Assert.True(npc.transform.position == fallen);
        Touch(npc.gameObject, player);
        Assert.False(controller_player.PlayerDead);
    }

    [Fact]
    public void StartStateIsSetOrRandomlyIdleOrWalk()
    {
        var idle = Enemy(new Vector3(8, 0, 0));
        idle.Idle = true;
        var random = Enumerable.Range(0, 20).Select(i => Enemy(new Vector3(8, 0, 0))).ToList();
        random.ForEach(npc => npc.UseRandomStartState = true);
        Host.Frame();
        Assert.True(Plays(idle, "Idle") && !idle.Walk);
        Assert.All(random, npc => Assert.True(npc.Walk ? Plays(npc, "Walk") : Plays(npc, "Idle")));
        Assert.Contains(random, npc => npc.Walk);
        // With twenty random starts, both Walk and Idle are expected to appear.
        Assert.Contains(random, npc => !npc.Walk);
    }

    [Fact]
    public void EnemyGivesUpBeyondChaseStopDistanceUnlessZoneAgro()
    {
        var npc = Enemy(new Vector3(3, 0, 0));
        Host.Frame();
        Assert.True(npc.Agro);
        player.transform.position = new Vector3(20, 0, 0);
        Host.Frame();
        // At 17 away, past ChaseStopDistance 10, the enemy drops both Agro and Walk.
        Assert.False(npc.Agro || npc.Walk);
        npc.ZoneAgro = true;
        player.transform.position = new Vector3(-900, 0, 0);
        Host.Frame();
        Assert.True(npc.Agro && npc.Walk);
        Host.Frame();
        // ZoneAgro keeps the chase at any distance, so the enemy heads toward the player at -900.
        Assert.True(npc.transform.position.x < 3);
    }

    List<int> Path(controller_npc npc)
    {
        // The player waits 65 behind the start at z 15, far past AgroDistance, so only the
        // waypoints steer the enemy.
        player.transform.position = new Vector3(0, 0, -50);
        npc.PathingTarget1 = Levels.Make("p1", new Vector3(0, 0, 20)).transform;
        npc.PathingTarget2 = Levels.Make("p2", new Vector3(5, 0, 20)).transform;
        npc.PathingTarget3 = Levels.Make("p3", new Vector3(5, 0, 25)).transform;
        npc.UsePathing = true;
        npc.PathingPoints = 3;
        var reached = new List<int>();
        for (var frame = 0; frame < 300; frame++)
        {
            Host.Frame();
            if (reached.Count == 0 || reached[^1] != npc.PathingReached) reached.Add(npc.PathingReached);
        }
        return reached;
    }

    [Fact]
    public void WaypointsAreVisitedInOrderAndTheEnemyStopsAtTheEnd()
    {
        var npc = Enemy(new Vector3(0, 0, 15));
        npc.StopAtPathEnd = true;
        Assert.Equal(new[] { 0, 1, 2, 3 }, Path(npc));
        Assert.False(npc.UsePathing);
        // With StopAtPathEnd the count ends at 3, pathing is switched off and the enemy stays on
        // the third point.
        Assert.True(npc.transform.position == new Vector3(5, 0, 25));
    }

    [Fact]
    public void WaypointsLoopBackToTheFirstAtTheEnd()
    {
        var npc = Enemy(new Vector3(0, 0, 15));
        npc.LoopAtPathEnd = true;
        // With LoopAtPathEnd the count goes back to 0 after the third point instead of reaching 3.
        Assert.Equal(new[] { 0, 1, 2, 0, 1 }, Path(npc).Take(5));
    }

    [Fact]
    public void DeathShowsTheNoticeSavesTheScoreAndFadesToTheDeathLevel()
    {
        Level(3);
        game_manager.RoundNumber = 3;
        controller_player.PlayerDead = true;
        Host.Frame();
        Assert.NotNull(Find("you_are_dead"));
        Assert.Equal(0, load_level_fade.levelToLoad);
        Host.Frame();
        // levelToLoad turns from 1 to 0 on the first frame, and the next frame saves 2 for
        // RoundNumber 3, the rounds completed.
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
        Host.Run(2.1f);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void DeathKeepsAHigherSavedScore()
    {
        PlayerPrefs.SetInt("HighScore", 5);
        Level(3);
        game_manager.RoundNumber = 3;
        controller_player.PlayerDead = true;
        Host.Run(0.1f);
        // A saved HighScore of 5 beats the 2 this death would write, so it stays.
        Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
    }
}
