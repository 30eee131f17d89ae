/*
 * Holds the static score that all score components share; it starts at 0, and each Start replaces
 * it with SetScore.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreInit : MonoBehaviour
{
    [NonSerialized]
    public static int score;
    public int SetScore;
    public virtual void Start() {
        score = SetScore;
    }
    public virtual void Main() {}
    static ScoreInit() {
        score = 0;
    }
}
