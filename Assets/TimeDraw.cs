/*
 * Each frame shows the shared TimeInit.timing value in the attached text.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeDraw : MonoBehaviour
{
    public virtual void Update() {
        guiText.text = TimeInit.timing.ToString();
    }
    public virtual void Main() {}
}
