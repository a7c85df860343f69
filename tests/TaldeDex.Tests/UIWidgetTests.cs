/*
 * Covers small UI widgets: text and color setters on UIText and RewardLabel, deferred scaling on
 * ScrollListSlot, alpha fading on UIScreenAlphaHider, key lookup on ObjectIndexer, and OnGUI boxes
 * from PrintFramesPerSec and DistanceVisualizer. Each test builds its objects with Make, wires
 * private fields through Add and activates them, then calls the component or steps frames, reading
 * results from the components, EngineHost.Logs or the last GUI box the host recorded.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UIWidgetTests : SceneTest
{
    [Fact]
    public void LabelsShowWhatTheyAreGiven()
    {
        var go = Make("label");
        var text = Make("text", typeof(Text)).GetComponent<Text>();
        var title = Make("title", typeof(Text)).GetComponent<Text>();
        var background = Make("bg", typeof(Image)).GetComponent<Image>();
        var ui = Add<UIText>(go, ("text", text), ("background", background));
        // Both components write to the same Text, so RewardLabel's coins text replaces what UIText
        // set.
        var reward = Add<RewardLabel>(go, ("coinsLabel", text), ("title", title));
        go.SetActive(true);

        ui.SetText("Hi");
        ui.AppendText(" there");
        ui.SetTextColor(Color.red);
        ui.SetBackgroundColor(Color.blue);
        ui.SetTextScale(new Vector3(2, 2, 1));
        Assert.Equal("Hi there", text.text);
        Assert.Equal(Color.red, text.color);
        Assert.Equal(Color.blue, background.color);
        Assert.Equal(new Vector3(2, 2, 1), text.transform.localScale);
        // SetTextScale scales only the text's transform, never the label object.
        Assert.Equal(Vector3.one, go.transform.localScale);

        reward.SetupLabel("x50", "Coins");
        Assert.Equal("x50", text.text);
        Assert.Equal("Coins", title.text);
    }

    [Fact]
    public void SlotScaleIsAppliedOnTheNextFrame()
    {
        var go = Make("slot", typeof(RectTransform), typeof(ScrollListSlot));
        go.SetActive(true);
        var slot = go.GetComponent<ScrollListSlot>();
        Assert.Same(go.transform, slot.rectTransform);

        // Two sets in one frame leave the scale alone until the next step, where only the last
        // value, 0.8, is applied.
        slot.Scale = 0.5f;
        slot.Scale = 0.8f;
        Assert.Equal(Vector3.one, go.transform.localScale);
        Step();
        Assert.Equal(Vector3.one * 0.8f, go.transform.localScale);
        // Setting 0.8 again after a manual reset changes nothing, so a value equal to the last one
        // set is not reapplied.
        go.transform.localScale = Vector3.one;
        slot.Scale = 0.8f;
        Step();
        Assert.Equal(Vector3.one, go.transform.localScale);
    }

    [Fact]
    public void ScreenFadesInAndOutInUnscaledTime()
    {
        var go = Make("screen", typeof(UIScreenAlphaHider));
        go.SetActive(true);
        var hider = go.GetComponent<UIScreenAlphaHider>();
        var group = go.GetComponent<CanvasGroup>();
        Time.timeScale = 0f;

        // OnHide(false) fades alpha from 1 to 0 over 0.35 s of unscaled time: after 0.2 s it is 1
        // - 0.2 / 0.35, about 0.43, and after 0.4 s it is 0.
        hider.OnHide(false);
        RunFor(0.2f);
        Assert.Equal(1f - 0.2f / 0.35f, group.alpha, 2);
        RunFor(0.2f);
        Assert.Equal(0f, group.alpha);

        hider.OnShow(false);
        RunFor(0.36f);
        Assert.Equal(1f, group.alpha);

        // OnHide(true) leaves alpha at 1 for the following 0.2 s.
        hider.OnHide(true);
        RunFor(0.2f);
        Assert.Equal(1f, group.alpha);
    }

    [Fact]
    public void IndexerFindsByKeyAndSubstringAndLogsAMissingKey()
    {
        var go = Make("indexer");
        var indexer = Add<ObjectIndexer>(go);
        var a = new Texture2D(1, 1); var b = new Texture2D(1, 1); var c = new Texture2D(1, 1);
        indexer.objectEntries = new[]
        {
            new ObjectIndexer.ObjectEntry { key = "bird_red", value = a },
            new ObjectIndexer.ObjectEntry { key = "bird_blue", value = b },
            new ObjectIndexer.ObjectEntry { key = "crow", value = c },
        };
        go.SetActive(true);

        // GetValuesContaining returns every entry whose key contains the text, in array order, or
        // nothing; GetValue needs the whole key, returning null and logging a warning for a
        // partial one.
        Assert.Same(b, indexer.GetValue("bird_blue"));
        Assert.Equal(new Object[] { a, b }, indexer.GetValuesContaining("bird"));
        Assert.Empty(indexer.GetValuesContaining("eagle"));
        Assert.Null(indexer.GetValue("bird"));
        Assert.Contains(EngineHost.Logs, l => l.type == LogType.Warning && l.message.Contains("Key bird does not exist."));
    }

    [Fact]
    public void OnGUIBoxesShowTheFrameRateAndTheOffset()
    {
        var fps = Make("fps", typeof(PrintFramesPerSec));
        fps.SetActive(true);
        // The first 30 frames of 0.02 s show 0.00; after 60 the box shows 50.00, one frame per
        // 0.02 s.
        Step(30, 0.02f);
        Assert.Equal(0f.ToString("F2"), GUI.LastBoxText);
        Step(30, 0.02f);
        Assert.Equal(50f.ToString("F2"), GUI.LastBoxText);
        Object.Destroy(fps);

        var cam = Make("camera", typeof(Camera));
        cam.transform.position = new Vector3(0, 0, -10);
        var from = Make("from"); var to = Make("to");
        from.transform.position = new Vector3(-1, 0, 0);
        to.transform.position = new Vector3(2, 4, 0);
        var viz = Make("viz");
        // The box lists the x, y and z distances from (-1, 0, 0) to (2, 4, 0), 3, 4 and 0, one per
        // line, and its centre is checked in screen pixels.
        Add<DistanceVisualizer>(viz, ("from", from.transform), ("to", to.transform));
        cam.SetActive(true); viz.SetActive(true);
        Step();
        Assert.Equal(string.Join("\n", 3f.ToString("0.00"), 4f.ToString("0.00"), 0f.ToString("0.00")), GUI.LastBoxText);
        Assert.Equal(623.1f, GUI.LastBoxRect.center.x, 0.1f);
        Assert.Equal(627.4f, GUI.LastBoxRect.center.y, 0.1f);
    }
}
