/*
 * Each frame shows RoundNumber minus one as rounds completed, so round 3 shows 2.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreDraw : MonoBehaviour
{
    public virtual void Update() {
        guiText.text = ("Rounds Completed " + (game_manager.RoundNumber - 1));
    }
    public virtual void Main() {}
}
