/*
 * Holds the static timing value shared by the time components; it starts at 0, and Start replaces
 * it with SetTiming.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeInit : MonoBehaviour
{
    [NonSerialized]
    public static int timing;
    public int SetTiming;
    public virtual void Start() {
        timing = SetTiming;
    }
    public virtual void Main() {}
    static TimeInit() {
        timing = 0;
    }
}
