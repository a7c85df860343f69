using System;
using TaldeDex;
using UnityEngine;

/// <summary>
/// The game's colour manager: paints the sky and ground renderers with a colour set. The base
/// colours are those of the normal zones (and of a scene without levels), the wave colours those of
/// the wave zones; a colour button changes the base colours, and a vase moment or a ground override
/// leaves the zone's colours until they are restored.
/// </summary>
public class GameColor : Singleton<GameColor>
{
    [Serializable]
    public class SimpleGameColors
    {
        public Color sky = Color.white;
        public Color ground = Color.white;
    }

    [SerializeField]
    SimpleGameColors baseColors = new SimpleGameColors();

    [SerializeField]
    SimpleGameColors waveColors = new SimpleGameColors();

    [SerializeField]
    SpriteRenderer[] skyRenderers = new SpriteRenderer[0];

    [SerializeField]
    SpriteRenderer[] groundRenderers = new SpriteRenderer[0];

    void Start()
    {
        UpdateZoneColor();
    }

    /// <summary>Makes these the base colours and shows them.</summary>
    public void SetBaseColor(SimpleGameColors colors)
    {
        baseColors = colors;
        Apply(colors);
    }

    public void SetGroundColor(Color color)
    {
        foreach (SpriteRenderer ground in groundRenderers)
            ground.color = color;
    }

    /// <summary>Back to the colours of the current level zone.</summary>
    public void UpdateZoneColor()
    {
        LevelController level = Singleton<LevelController>.Instance;
        bool wave = level != null && level.GetLevelZone() == LevelController.Zone.Wave;
        Apply(wave ? waveColors : baseColors);
    }

    /// <summary>Leaves the vase moment's colours for the zone's.</summary>
    public void ExitVase()
    {
        Log.d("GameColor: exit vase");
        UpdateZoneColor();
    }

    void Apply(SimpleGameColors colors)
    {
        foreach (SpriteRenderer sky in skyRenderers)
            sky.color = colors.sky;
        SetGroundColor(colors.ground);
    }
}
