using System.Linq;
using UnityEngine;
using Xunit;

public class GenieTests : SceneTest
{
    /// <summary>An active genie of kind T with its close button and dialog (and unlock hint) shown.</summary>
    static T MakeGenie<T>(out GameObject close, out GameObject hint) where T : Genie
    {
        close = Make("close"); close.SetActive(true);
        hint = Make("hint"); hint.SetActive(true);
        var dialog = Make("dialog"); dialog.SetActive(true);
        var go = Make("genie");
        var genie = Add<T>(go, ("closeButton", close), ("dialog", dialog));
        if (genie is RegularGenie) EngineHost.Set(genie, "unlockHint", hint);
        go.SetActive(true);
        Step();
        return genie;
    }

    static void Open<T>() where T : Vase
    {
        var vase = Add<T>(Make("vase"));
        vase.gameObject.SetActive(true);
        vase.Open();
    }

    [Fact]
    public void FirstVaseStageAdvancesOnACoinsVaseOnly()
    {
        var genie = MakeGenie<RegularGenie>(out var close, out var hint);
        Assert.Same(genie, Genie.currentGenie);
        Assert.False(close.activeSelf);

        Open<RewardVase>();
        Assert.True(hint.activeSelf);
        close.SetActive(true);
        Open<CoinsVase>();
        Assert.False(hint.activeSelf);
        Assert.False(close.activeSelf);

        // The stage is done: a later vase reaches no stage.
        hint.SetActive(true);
        Open<CoinsVase>();
        Assert.True(hint.activeSelf);
    }

    [Fact]
    public void ExitAbortsTheStageRaisesOnExitAndRemovesTheGenie()
    {
        var genie = MakeGenie<RegularGenie>(out var close, out var hint);
        int exits = 0;
        genie.OnExit += () => exits++;
        genie.Exit();
        Step();
        Assert.Equal(1, exits);
        Assert.True(genie == null);
        Assert.Null(Genie.currentGenie);
        Open<CoinsVase>();
        Assert.True(hint.activeSelf);
    }

    [Fact]
    public void ColorControllerSetsBaseAndGroundColorsAndRestoresTheZoneColors()
    {
        var sky = Make("sky", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        var ground = Make("ground", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        var go = Make("colors");
        Add<GameColor>(go, ("skyRenderers", new[] { sky }), ("groundRenderers", new[] { ground }));
        var sets = new[]
        {
            new GameColor.SimpleGameColors { sky = Color.blue, ground = Color.green },
            new GameColor.SimpleGameColors { sky = Color.red, ground = Color.yellow },
        };
        var controller = Add<GameColorController>(go, ("colors", sets), ("groundColors", new[] { Color.cyan }));
        go.SetActive(true);
        Step();

        controller.SetColor(1);
        Assert.Equal((Color.red, Color.yellow), (sky.color, ground.color));
        controller.SetColor(2);
        Assert.Equal((Color.red, Color.yellow), (sky.color, ground.color));
        Assert.Contains(EngineHost.Logs, l => l.type == LogType.Warning && l.message.Contains("index out of range: 2"));

        controller.SetGroundColor(0);
        Assert.Equal((Color.red, Color.cyan), (sky.color, ground.color));
        controller.RestoreColor();
        Assert.Equal((Color.red, Color.yellow), (sky.color, ground.color));
    }
}
