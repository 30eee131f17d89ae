/*
 * At start, replaces the shared ScoreInit.score with SetScore, which defaults to 1; whichever
 * Start runs later, this one or ScoreInit's, decides the value.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreSet : MonoBehaviour
{
    public int SetScore;
    public ScoreSet() {
        SetScore = 1;
    }
    public virtual void Start() {
        ScoreInit.score = SetScore;
    }
    public virtual void Main() {}
}
