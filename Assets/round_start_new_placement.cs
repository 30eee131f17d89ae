/*
 * Moves a spawner to one of nine preset scene positions, picked at random, at the start of a
 * round. While game_manager.ResetPickupSpawners is true and SpawnerPlaced is clear, Update starts
 * NewRoundStart. The coroutine sets SpawnerPlaced, rolls 1 to 9, waits a second, and then finds
 * the target by joining this object's name with the roll. SpawnerPlaced clears 1.5 seconds after
 * the move, so a flag that is still true causes another placement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class round_start_new_placement : MonoBehaviour
{

    /// <summary>
    /// Public, so the latest roll can be read; it holds 1 until the first roll and is overwritten
    /// on each run.
    /// </summary>
    public int DiceRoll = 1;
    /// <summary>
    /// Stops Update from starting a new coroutine every frame while the reset flag is true; it
    /// stays set for the full 2.5 seconds of a run.
    /// </summary>
    private bool SpawnerPlaced;

    // Update is called once per frame
    void Update()
    {
        // The reset flag belongs to game_manager and is only read here, never cleared.
        if (game_manager.ResetPickupSpawners == true && SpawnerPlaced == false)
            StartCoroutine(NewRoundStart());
    }

    IEnumerator NewRoundStart()
    {
        SpawnerPlaced = true;
        //Generate Random DiceRoll between 1 - 9
        DiceRoll = Random.Range(1, 10);

        // The roll comes before this wait and the move after it, so the spawner stays where it was
        // for one second after the round begins.
        yield return new WaitForSeconds(1.0f);

        //Diamond
        if (gameObject.name == "spawn_diamond")
        {
            // Only objects named exactly spawn_diamond, spawn_circle, spawn_square or spawn_star
            // are moved; any other name still runs the waits and resets SpawnerPlaced but stays
            // put.
            print("spawn_diamond DiceRoll == " + DiceRoll);

            // Random.Range with int bounds excludes the upper bound, so DiceRoll is 1 to 9 and
            // exactly one of these nine checks matches; a roll of 4 moves this spawner onto
            // spawn_placement_diamond_4. GameObject.Find only finds active objects and returns
            // null when none has the name; reading transform from null throws. That stops the
            // coroutine with SpawnerPlaced still true, so this spawner is not placed again.
            if (DiceRoll == 1)
                transform.position = GameObject.Find("spawn_placement_diamond_1").transform.position;

            if (DiceRoll == 2)
                transform.position = GameObject.Find("spawn_placement_diamond_2").transform.position;

            if (DiceRoll == 3)
                transform.position = GameObject.Find("spawn_placement_diamond_3").transform.position;

            if (DiceRoll == 4)
                transform.position = GameObject.Find("spawn_placement_diamond_4").transform.position;

            if (DiceRoll == 5)
                transform.position = GameObject.Find("spawn_placement_diamond_5").transform.position;

            if (DiceRoll == 6)
                transform.position = GameObject.Find("spawn_placement_diamond_6").transform.position;

            if (DiceRoll == 7)
                transform.position = GameObject.Find("spawn_placement_diamond_7").transform.position;

            if (DiceRoll == 8)
                transform.position = GameObject.Find("spawn_placement_diamond_8").transform.position;

            if (DiceRoll == 9)
                transform.position = GameObject.Find("spawn_placement_diamond_9").transform.position;
        }

        //Circle
        if (gameObject.name == "spawn_circle")
        {
            print("spawn_circle DiceRoll == " + DiceRoll);
            // Same nine-way mapping as the diamond block, using the spawn_placement_circle_
            // objects. Only position is copied, and Vector3 is a struct, so later moves of the
            // placement object do not carry over to the spawner.
            if (DiceRoll == 1)
                transform.position = GameObject.Find("spawn_placement_circle_1").transform.position;

            if (DiceRoll == 2)
                transform.position = GameObject.Find("spawn_placement_circle_2").transform.position;

            if (DiceRoll == 3)
                transform.position = GameObject.Find("spawn_placement_circle_3").transform.position;

            if (DiceRoll == 4)
                transform.position = GameObject.Find("spawn_placement_circle_4").transform.position;

            if (DiceRoll == 5)
                transform.position = GameObject.Find("spawn_placement_circle_5").transform.position;

            if (DiceRoll == 6)
                transform.position = GameObject.Find("spawn_placement_circle_6").transform.position;

            if (DiceRoll == 7)
                transform.position = GameObject.Find("spawn_placement_circle_7").transform.position;

            if (DiceRoll == 8)
                transform.position = GameObject.Find("spawn_placement_circle_8").transform.position;

            if (DiceRoll == 9)
                transform.position = GameObject.Find("spawn_placement_circle_9").transform.position;
        }

        //Square
        if (gameObject.name == "spawn_square")
        {
            print("spawn_square DiceRoll == " + DiceRoll);

            // Same mapping for the square spawner, using the spawn_placement_square_ objects;
            // rotation and scale are left as they were.
            if (DiceRoll == 1)
                transform.position = GameObject.Find("spawn_placement_square_1").transform.position;

            if (DiceRoll == 2)
                transform.position = GameObject.Find("spawn_placement_square_2").transform.position;

            if (DiceRoll == 3)
                transform.position = GameObject.Find("spawn_placement_square_3").transform.position;

            if (DiceRoll == 4)
                transform.position = GameObject.Find("spawn_placement_square_4").transform.position;

            if (DiceRoll == 5)
                transform.position = GameObject.Find("spawn_placement_square_5").transform.position;

            if (DiceRoll == 6)
                transform.position = GameObject.Find("spawn_placement_square_6").transform.position;

            if (DiceRoll == 7)
                transform.position = GameObject.Find("spawn_placement_square_7").transform.position;

            if (DiceRoll == 8)
                transform.position = GameObject.Find("spawn_placement_square_8").transform.position;

            if (DiceRoll == 9)
                transform.position = GameObject.Find("spawn_placement_square_9").transform.position;
        }

        //Star
        if (gameObject.name == "spawn_star")
        {
            print("spawn_star DiceRoll == " + DiceRoll);

            // Same mapping for the star spawner, using the spawn_placement_star_ objects.
            if (DiceRoll == 1)
                transform.position = GameObject.Find("spawn_placement_star_1").transform.position;

            if (DiceRoll == 2)
                transform.position = GameObject.Find("spawn_placement_star_2").transform.position;

            if (DiceRoll == 3)
                transform.position = GameObject.Find("spawn_placement_star_3").transform.position;

            if (DiceRoll == 4)
                transform.position = GameObject.Find("spawn_placement_star_4").transform.position;

            if (DiceRoll == 5)
                transform.position = GameObject.Find("spawn_placement_star_5").transform.position;

            if (DiceRoll == 6)
                transform.position = GameObject.Find("spawn_placement_star_6").transform.position;

            if (DiceRoll == 7)
                transform.position = GameObject.Find("spawn_placement_star_7").transform.position;

            if (DiceRoll == 8)
                transform.position = GameObject.Find("spawn_placement_star_8").transform.position;

            if (DiceRoll == 9)
                transform.position = GameObject.Find("spawn_placement_star_9").transform.position;
        }

        // Keeps SpawnerPlaced set for a while after the move. Once it clears, a
        // ResetPickupSpawners flag that is still true starts a fresh roll and may move the spawner
        // to a different spot.
        yield return new WaitForSeconds(1.5f);
        SpawnerPlaced = false;
    }
}
