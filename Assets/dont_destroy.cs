using System;
using UnityEngine;

[Serializable]
public class dont_destroy : MonoBehaviour
{
    public bool IsMusicObject;

    public virtual void Start()
    {
        // Keeps this component across scene loads, so Start runs once per object rather than once
        // per scene.
        DontDestroyOnLoad(this);
        if (IsMusicObject && Application.loadedLevel == 0)
        	audio.Play();
        // When more than one "Music" tagged object exists after a load, this duplicate removes its
        // whole object, and with it its music.
        if (IsMusicObject && GameObject.FindGameObjectsWithTag("Music").Length > 1)
        	Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
