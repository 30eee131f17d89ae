/*
 * Holds a ControlObject reference and a YPosition value; its Start and Main do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class collision_control : MonoBehaviour
{
    public GameObject ControlObject;
    public float YPosition;
    public virtual void Start() {}
    public virtual void Main() {}
}
