using UnityEngine;

/// <summary>
/// Picks the Run or Idle animation each frame from the player's static Walking flag.
/// </summary>
public class player_animator_mecanim : MonoBehaviour
{
    public Animator AnimState;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    { 
        if (controller_player.Walking == true)
            AnimState.Play("Run");
        else
            AnimState.Play("Idle");
    }
}
