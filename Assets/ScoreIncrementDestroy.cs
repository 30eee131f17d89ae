/*
 * Adds ScoreAmount, which defaults to 1, to the shared ScoreInit.score once, when the component is
 * destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreIncrementDestroy : MonoBehaviour
{
    public int ScoreAmount;
    public ScoreIncrementDestroy() {
        ScoreAmount = 1;
    }
    public virtual void OnDestroy() {
        ScoreInit.score += ScoreAmount;
    }
    public virtual void Main() {}
}
