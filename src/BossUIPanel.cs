/*
 * Holds a Slider reference for a boss health bar, assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;


public class BossUIPanel : MonoBehaviour {
    public Slider bossHealthBar;
}
