// The game's start: does the engine's part (stubs/ stands in for Unity) for a short play-through,
// printing each result as read back from the objects.
using System;
using UnityEngine;

// A name with no object, or an object without a GUIText, ends in an exception here rather than a
// printed line.
static string Text(string name) => ((GUIText) GameObject.Find(name).GetComponent(typeof(GUIText))).text;

// The loader is set first because LoadLevel outside a frame builds level 3 at once, so the Finds
// below see its objects.
Host.LevelLoader = Levels.Build;
Application.LoadLevel(3);
var player = GameObject.Find("Player");
var marker = GameObject.Find("Marker");
// The ground contact is sent by hand, since nothing here steps physics.
player.SendMessage("OnCollisionStay", new Collision(GameObject.Find("ground")));
Host.Frame();

// On the default 800 by 600 screen, pixel (600, 200) is right of centre and below it; the button
// is held there for half a second.
Input.mousePosition = new Vector3(600, 200, 0);
Input.Press(KeyCode.Mouse0);
Host.Run(0.5f);
Input.Release(KeyCode.Mouse0);
Console.WriteLine($"Click held at {Input.mousePosition}: marker at {marker.transform.position}");
Host.Run(3);
Console.WriteLine($"Player walked to {player.transform.position}");

foreach (var kind in Levels.Kinds)
{
    var gem = GameObject.Find("gem_" + kind);
    // Each gem is first touched by the player and given one frame, then touched against its own
    // pedestal.
    gem.SendMessage("OnCollisionEnter", new Collision(player));
    Host.Frame();
    gem.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("pedestal_" + kind)));
    Console.WriteLine($"The {kind} gem is back on its pedestal: {game_manager.PickupsCollected} collected");
    Host.Frame();
}
Host.Run(1.5f);
Console.WriteLine($"{Text("round_label")}, {Text("rounds_completed")}: RoundNumber {game_manager.RoundNumber}, HighScore {PlayerPrefs.GetInt("HighScore")}");

var enemy = GameObject.Find("enemy");
// The enemy's state is read before the touch, so the printed value is the state at that moment.
var attacking = ((Animator) enemy.GetComponent(typeof(Animator))).GetCurrentAnimatorStateInfo(0).IsName("Attack_1");
enemy.SendMessage("OnCollisionEnter", new Collision(player));
Host.Frame();
Console.WriteLine($"The enemy, attacking: {attacking}, touches the player: dead {controller_player.PlayerDead}, shown \"{Text("you_are_dead")}\"");
Host.Run(3);
Console.WriteLine($"Level {Application.loadedLevel}, the menu: high score label {Text("high_score")}, score reported {Social.reportedScores["LEADERBOARD_ID"]}");
