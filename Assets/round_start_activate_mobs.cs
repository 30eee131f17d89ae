/*
 * Randomly activates a child object at round start, with odds that grow with
 * game_manager.RoundNumber. Update starts NewRoundStart while game_manager.ResetPickupSpawners is
 * true. ActivationPeriodActive keeps a second run from starting until both one-second waits of the
 * current run have passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class round_start_activate_mobs : MonoBehaviour {

    public int DiceRoll = 1;
    public GameObject ChildObject;

    private bool ActivationPeriodActive;
	
	// Update is called once per frame
	void Update () {

       // If the flag is still true after a run ends, another roll happens and gives another chance
       // to activate the child.
       if (game_manager.ResetPickupSpawners == true && ActivationPeriodActive == false)
            StartCoroutine(NewRoundStart());
	}

    IEnumerator NewRoundStart()
    {
        ActivationPeriodActive = true;

        //Generate Random DiceRoll between 1 - 9
        DiceRoll = Random.Range(1, 10);

        yield return new WaitForSeconds(1.0f);

        //on each round we increase the change that there is a mob active...
        if (game_manager.RoundNumber == 2)
            if (DiceRoll < 2)
                ChildObject.SetActive(true);

        if (game_manager.RoundNumber == 3)
            if (DiceRoll < 3)
                ChildObject.SetActive(true);

        if (game_manager.RoundNumber == 4)
            if (DiceRoll < 4)
                ChildObject.SetActive(true);

        if (game_manager.RoundNumber == 5)
            if (DiceRoll < 5)
                ChildObject.SetActive(true);

        if (game_manager.RoundNumber == 6)
            if (DiceRoll < 6)
                ChildObject.SetActive(true);
        if (game_manager.RoundNumber == 7)
            if (DiceRoll < 7)
                ChildObject.SetActive(true);
        if (game_manager.RoundNumber == 8)
            if (DiceRoll < 8)
                ChildObject.SetActive(true);
        if (game_manager.RoundNumber == 9)
            if (DiceRoll < 9)
                ChildObject.SetActive(true);
        // For rounds 2 to 9, a roll below the round number activates the child, so round N has
        // (N-1)/9 odds: round 2 is 1 in 9, round 5 is 4 in 9. From round 10 on the odds stay at 8
        // in 9, and a round below 2 never activates it. Nothing here turns the child off again.
        if (game_manager.RoundNumber > 9)
            if (DiceRoll < 9)
                ChildObject.SetActive(true);

        // Keeps the guard set for one more second after the check.
        yield return new WaitForSeconds(1.0f);
        ActivationPeriodActive = false;
    }
}
