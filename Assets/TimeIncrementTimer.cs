/*
 * Waits timer seconds, then every timer seconds adds IncrementAmount (default 1) to the shared
 * TimeInit.timing, but only while the value lies between the two limits.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeIncrementTimer : MonoBehaviour
{
    public float timer;
    public int IncrementAmount;
    public int LimitLow;
    public int LimitHigh;
    public TimeIncrementTimer() {
        IncrementAmount = 1;
        LimitHigh = 60;
    }
    public virtual void Start() {
        InvokeRepeating("Increment", timer, timer);
    }
    public virtual void Increment() {
        // Both bounds are exclusive: with LimitLow 0 and LimitHigh 60, a timing of 0 never grows,
        // and growth stops once the value reaches 60.
        if (TimeInit.timing > LimitLow) if (TimeInit.timing < LimitHigh) {
            TimeInit.timing += IncrementAmount;
        }
    }
    public virtual void Main() {}
}
