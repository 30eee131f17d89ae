using UnityEngine;

/// <summary>
/// Shows the saved high score and enables either the tutorial button or the play button.
/// </summary>
public class prefs_read_high_score : MonoBehaviour
{
    public GameObject PlayTutorialButton;
    public GameObject PlayGameButton;

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.GetInt("HighScore", 0);
        GUIText RefObject = (GUIText)GetComponent(typeof(GUIText));
        // Both keys default to 0 when not saved, so a new player sees 0 and the tutorial button.
        RefObject.text = PlayerPrefs.GetInt("HighScore", 0).ToString("F0");
        print(PlayerPrefs.GetInt("HighScore", 0));

        //Lets Check if Tutorial has been played, if so we point towards the guide, if not enable tutorial start button        
        PlayerPrefs.GetInt("TutorialCompleted", 0);
        print(PlayerPrefs.GetInt("TutorialCompleted", 0));
        if (PlayerPrefs.GetInt("TutorialCompleted", 0) == 0)
        {
            PlayTutorialButton.SetActive(true);
        }
        else
            PlayGameButton.SetActive(true);
    }
}
