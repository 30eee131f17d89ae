/*
 * At start, replaces the shared TimeInit.timing with SetTiming, which defaults to 1; whichever
 * Start runs later, this one or TimeInit's, decides the value.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeSet : MonoBehaviour
{
    public int SetTiming;
    public TimeSet() {
        SetTiming = 1;
    }
    public virtual void Start() {
        TimeInit.timing = SetTiming;
    }
    public virtual void Main() {}
}
