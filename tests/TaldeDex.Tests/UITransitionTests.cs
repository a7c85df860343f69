/*
 * Checks UI object transitions driven through UIObjectTransitionController. P builds enter or exit
 * parameters from a delay and a duration, and Scaler makes an active scale transition taking 0.1 s
 * each way with no delay. The tests step frames, in some cases with Time.timeScale at 0, and read
 * alpha, scale and anchored position to follow an enter, an exit, a reversal during the exit, a
 * group passing enter and exit to its targets and children, and an unlock panel's opening state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UITransitionTests : SceneTest
{
    static UIObjectTransition.UIObjectTransitionParams P(float delay, float time)
    {
        return new UIObjectTransition.UIObjectTransitionParams { delay = delay, time = time };
    }

    static UIObjectScaleTransition Scaler(string name, Transform parent = null)
    {
        var go = EngineHost.CreateInactive(name, parent);
        var scaler = Add<UIObjectScaleTransition>(go, ("enterParams", P(0f, 0.1f)), ("exitParams", P(0f, 0.1f)));
        go.SetActive(true);
        return scaler;
    }

    [Fact]
    public void TransitionsRunAfterTheirDelayAlongTheirCurveInUnscaledTime()
    {
        var go = Make("panel", typeof(Image), typeof(CanvasGroup));
        foreach (var type in new[] { typeof(UIObjectAlphaTransition), typeof(UIObjectCanvasGroupTransition), typeof(UIObjectMoveTransition), typeof(UIObjectScaleTransition) })
        {
            var transition = (UIObjectTransition)go.AddComponent(type);
            transition.enterParams = P(0.25f, 1f);
            transition.exitParams = P(0f, 1f);
        }
        EngineHost.Set(go.GetComponent<UIObjectMoveTransition>(), "enterPosition", new Vector3(100, 0, 0));
        go.SetActive(true);
        // The controller is fetched without being added, so the transitions added above bring it
        // with them.
        var controller = go.GetComponent<UIObjectTransitionController>();
        var cg = go.GetComponent<CanvasGroup>();
        var image = go.GetComponent<Image>();
        var rect = (RectTransform)go.transform;
        Func<double[]> values = () => Array.ConvertAll(new[] { cg.alpha, image.color.a, go.transform.localScale.x, rect.anchoredPosition3D.x }, v => Math.Round(v, 3));
        // With time scale 0, any progress below can come only from unscaled time.
        Time.timeScale = 0f;

        controller.Enter(new Vector2(-1, 0)); // comes in from the left
        Step(3, 0.1f);
        // Before the 0.25 s delay has run out everything is at its start: alpha and scale 0,
        // position still 100.
        Assert.Equal(new[] { 0, 0, 0, 100.0 }, values());
        Step(2, 0.1f); // 0.2 of the time, which the curve makes 0.104
        // -89.6 is 0.104 of the way from -100 to 0: entering from the left puts the start 100
        // units to the left.
        Assert.Equal(new[] { 0.104, 0.104, 0.104, -89.6 }, values());
        Assert.False(cg.interactable);
        Step(9, 0.1f);
        Assert.Equal(new[] { 1, 1, 1, 0.0 }, values());
        Assert.True(cg.interactable);

        // Exit makes the group non-interactable at once; after 0.5 s alpha has fallen to 0.648.
        controller.Exit();
        Assert.False(cg.interactable);
        Step(5, 0.1f);
        Assert.Equal(0.648f, cg.alpha, 3);
        controller.Enter(); // during the exit: the fades go on from where they are
        Step(4, 0.1f);
        // Alpha rises from 0.648 rather than restarting at 0, and interactable returns only when
        // the enter finishes.
        Assert.InRange(cg.alpha, 0.648f, 0.7f);
        Step(10, 0.1f);
        Assert.Equal(new[] { 1, 1, 1, 0.0 }, values());
        Assert.True(cg.interactable);
    }

    [Fact]
    public void GroupEntersAndExitsItsTargetsAndChildren()
    {
        var target = Scaler("target");
        var gone = Scaler("gone");
        var groupGo = Make("group", typeof(UIObjectTransitionGroup));
        var child = Scaler("child", groupGo.transform);
        groupGo.SetActive(true);
        var group = groupGo.GetComponent<UIObjectTransitionGroup>();
        // The destroyed target stays in the array, so Enter and Exit must pass over it; child is
        // never listed and is reached through the group's own hierarchy.
        group.targets = new[] { gone.GetComponent<UIObjectTransitionController>(), target.GetComponent<UIObjectTransitionController>() };
        UnityEngine.Object.Destroy(gone.gameObject);
        Step();

        group.Enter();
        RunFor(0.3f);
        Assert.Equal(Vector3.one, target.transform.localScale);
        Assert.Equal(Vector3.one, child.transform.localScale);
        group.Exit();
        RunFor(0.3f);
        Assert.Equal(Vector3.zero, target.transform.localScale);
        Assert.Equal(Vector3.zero, child.transform.localScale);
    }

    [Fact]
    public void UnlockPanelStartsWithOnlyThePreUnlockView()
    {
        var pre = Scaler("pre");
        var post = new GameObject("post");
        var panel = Make("panel");
        Add<UnlockUIPanel>(panel, ("preUnlockUI", pre.gameObject), ("postUnlockUI", post));
        panel.SetActive(true);
        // post starts active, so the panel hides it while it enters the pre-unlock view to full
        // scale.
        RunFor(0.3f);
        Assert.Equal(Vector3.one, pre.transform.localScale);
        Assert.False(post.activeSelf);
    }
}
