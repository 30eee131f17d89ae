/*
 * Adds a BoxCollider at start so mouse events reach this object, then on release stores
 * LoadLevelNumber for load_level_fade and asks the main camera to fade out.
 */
using System;
using UnityEngine;

[Serializable]
public class gui_button_load_level : MonoBehaviour
{
    public int LoadLevelNumber;

    public virtual void Start()
    {
        gameObject.AddComponent(typeof(BoxCollider));
    }

    public virtual void OnMouseUp()
    {
        load_level_fade.levelToLoad = LoadLevelNumber;
        Camera.main.SendMessage("fadeOut");
        audio.Play();
    }

    public virtual void Main()
    {
    }
}
