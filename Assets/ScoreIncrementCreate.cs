/*
 * Adds ScoreAmount, which defaults to 1, to the shared ScoreInit.score once, when the component
 * starts.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreIncrementCreate : MonoBehaviour
{
    public int ScoreAmount;
    public ScoreIncrementCreate() {
        ScoreAmount = 1;
    }
    public virtual void Start() {
        ScoreInit.score += ScoreAmount;
    }
    public virtual void Main() {}
}
