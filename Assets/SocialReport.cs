/*
 * Reads the saved HighScore (0 when unset) and, once at startup, reports it to a leaderboard and
 * marks one achievement complete. Each frame it also completes further achievements whose score
 * thresholds are met.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;    // Adds the social element 
 
/// <summary> 
/// Reports the saved high score and unlocked achievements. 
/// </summary> 
public class SocialReport : MonoBehaviour
{
    void Start()
    {
        print("PlayerPrefsCanHopefullyReadC#JS == "+PlayerPrefs.GetInt("HighScore", 0));
        
        // The callback ignores the success flag, so a failed report is not retried.
        Social.ReportScore(PlayerPrefs.GetInt("HighScore", 0), "LEADERBOARD_ID", success => {
           
        });
        
        Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, success => {
              
        });
        
    }
    
    void Update(){
           // The thresholds are checked separately every frame, so a score of 4 re-reports
           // achievements 2 and 3 each frame.
           if (PlayerPrefs.GetInt("HighScore",0)>=1) 
             Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0f, success => {

             });
            if (PlayerPrefs.GetInt("HighScore",0)>=3) 
             Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0f, success => {

             });
            if (PlayerPrefs.GetInt("HighScore",0)>=5) 
             Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0f, success => {

             });
            if (PlayerPrefs.GetInt("HighScore",0)>=10) 
             Social.ReportProgress("ACHIEVEMENT_ID_5", 100.0f, success => {

             });
    }

}
