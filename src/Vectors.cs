/*
 * Serializable pairs: an int with a float, and an animation clip with a Vector3.
 */
using UnityEngine;
using System;

[Serializable]
public class IntFloat
{
    public int i;
    public float f;
}

[Serializable]
public class AClipVector3
{
    public AnimationClip aclip;
    public Vector3 v3;
}
