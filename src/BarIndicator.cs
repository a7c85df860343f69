/*
 * Declares two empty virtual hooks, Spawn and Reached, for subclasses to override.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;
using UnityEngine;
public class BarIndicator : MonoBehaviour {
    public virtual void Spawn() { }
    public virtual void Reached() { }
}
