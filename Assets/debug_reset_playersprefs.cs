/*
 * Wipes all saved PlayerPrefs on every twentieth mouse release on this object, up to the
 * hundredth; later clicks keep counting but never reset again.
 */
using System;
using UnityEngine;

[Serializable]
public class debug_reset_playersprefs : MonoBehaviour
{
    int Clicks;

    public virtual void Start()
    {
        Clicks = 0;
    }

    public virtual void OnMouseUp()
    {
        Clicks++;
        if (Clicks == 20 || Clicks == 40 || Clicks == 60 || Clicks == 80 || Clicks == 100)
        	PrefsReset();
    }

    public virtual void PrefsReset()
    {
        PlayerPrefs.DeleteAll();
        print("PlayerPrefs have been reset!");
    }

    public virtual void Main()
    {
    }
}
