/*
 * Asset describing one tower level: its name and its enemy prefabs, each paired with a frequency
 * curve.
 */
using UnityEngine;
using System.Xml.Serialization;

public class TowerLevel : ScriptableObject 
{
    [System.Serializable]
    public struct PrefabFrecuency
    {
        public GameObject Prefab;
        public AnimationCurve Frecuency;
    }

    public string LevelName = "name";
    public PrefabFrecuency[] Enemies;
}
