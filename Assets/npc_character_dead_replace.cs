using UnityEngine;

/// <summary>
/// On Start, marks the player dead and stores the score.
/// </summary>
public class npc_character_dead_replace : MonoBehaviour {

    public GameObject ParentObject;

    // Use this for initialization
    void Start () {

        transform.parent = null;

        // this is for detecting player has hit obstacle
        controller_player.PlayerDead = true;

        Terminate(); //Save Game Score Data
    }
    void Terminate()
    {
        // The round in progress is not counted, so dying in round 5 scores 4.
        game_manager.FinalScore = game_manager.RoundNumber - 1;

        //If current score is greater than the existing then overwrites and saves the new highscore...
        if (game_manager.FinalScore > PlayerPrefs.GetInt("HighScore"))
            PlayerPrefs.SetInt("HighScore", game_manager.FinalScore);

        //If not then nothing happens if current round count is lower than high score...
        PlayerPrefs.Save();  // Use this to save the data
       }
}
