/*
 * Tests the object pool and the components that hand objects back to it. Pool.Instantiate reuses
 * an object returned by Pool.Destroy for the same prefab, detaches it and sets its pose, and calls
 * the IPoolable hooks with firstTime true only when the object is created. The timed components
 * return their object after a delay and count the full delay again on reuse. The base class clears
 * the pool's dictionaries between tests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PoolTests : SceneTest
{
    /// <summary>
    /// Records every IPoolable hook with its flag, so the tests can assert both the order and
    /// firstTime.
    /// </summary>
    class Recorder : MonoBehaviour, IPoolable
    {
        public readonly List<string> calls = new List<string>();
        public void PoolAwake(bool firstTime) { calls.Add("awake " + firstTime); }
        public void PoolStart(bool firstTime) { calls.Add("start " + firstTime); }
        public void PoolOnDestroy() { calls.Add("destroy"); }
    }

    [Fact]
    public void InstantiateDestroyAndReuse()
    {
        var prefab = Make("bird", typeof(Recorder), typeof(Rigidbody));
        // With zero noise radius and zero growth, the body stays at its spawn point, so the
        // position can be compared exactly.
        Add<NoisyULMRigidbody>(prefab, ("initialNoiseRadius", 0f), ("noiseRadiusIncrementSpeed", 0f));

        // PoolStart comes before the other scripts' first Update, so the bird flies from its spawn point.
        var go = Pool.Instantiate(prefab, new Vector3(3, 4, 0), Quaternion.identity);
        Step();
        var recorder = go.GetComponent<Recorder>();
        Assert.Equal(new[] { "awake True", "start True" }, recorder.calls);
        Assert.Equal(new Vector3(3, 4, 0), go.transform.position);

        // The object is parented elsewhere before it is returned, to show that reuse detaches it.
        go.transform.SetParent(Make("platform").transform);
        Pool.Destroy(go);
        Assert.False(go.activeSelf);
        // PoolOnDestroy runs at once during Destroy, as the third recorded call.
        Assert.Equal("destroy", recorder.calls[2]);

        var again = Pool.Instantiate(prefab, new Vector3(-4, 6, 0), Quaternion.identity);
        Step();
        // The same object comes back, and its hooks now run with firstTime false.
        Assert.Same(go, again);
        Assert.Null(go.transform.parent);
        Assert.Equal(new Vector3(-4, 6, 0), go.transform.position);
        Assert.Equal(new[] { "awake False", "start False" }, recorder.calls.GetRange(3, 2));
        // While the only pooled copy is in use, a further Instantiate must make a new object.
        Assert.NotSame(go, Pool.Instantiate(prefab));
    }

    [Fact]
    public void AutoDestroyReturnsAfterItsTimeAndGetsItBackOnReuse()
    {
        var prefab = Make("label");
        Add<AutoDestroy>(prefab, ("time", 0.5f));

        var go = Pool.Instantiate(prefab);
        // Runs of 0.45 s and then 0.1 s at 60 fps fall on either side of the 0.5 s time.
        RunFor(0.45f);
        Assert.True(go.activeSelf);
        RunFor(0.1f);
        Assert.False(go.activeSelf);
        // The configured time is still 0.5 after it has run out, and the reused object again lives
        // past 0.45 s, so each reuse counts from the start.
        Assert.Equal(0.5f, go.GetComponent<AutoDestroy>().time);

        Assert.Same(go, Pool.Instantiate(prefab));
        RunFor(0.45f);
        Assert.True(go.activeSelf);
    }

    [Fact]
    public void DelayedDeathReturnsTheObjectAndRemovesItself()
    {
        var go = Pool.Instantiate(Make("enemy"));
        var death = go.AddComponent<DelayedDeath>();
        // The component is added to the live pooled object; after 0.3 s it returns the object and
        // removes itself.
        death.delay = 0.3f;
        RunFor(0.25f);
        Assert.True(go.activeSelf);
        RunFor(0.1f);
        Assert.False(go.activeSelf);
        Assert.Null(go.GetComponent<DelayedDeath>());
    }

    [Fact]
    public void UITextDestroyCountsUnscaledTime()
    {
        var prefab = Make("text");
        Add<UITextDestroy>(prefab, ("time", 1f));
        // With timeScale at zero, scaled time stands still, so only an unscaled count can ever
        // reach 1 s.
        Time.timeScale = 0f;

        var go = Pool.Instantiate(prefab);
        RunFor(0.9f);
        Assert.True(go.activeSelf);
        RunFor(0.2f);
        Assert.False(go.activeSelf);

        Assert.Same(go, Pool.Instantiate(prefab));
        RunFor(0.5f);
        Assert.True(go.activeSelf);
    }

    [Fact]
    public void AnimationEventsRunCustomEventsFlipAndReturnObjectsToThePool()
    {
        // AnimationReady hands its object back to the pool immediately, without waiting a frame.
        var notification = Pool.Instantiate(Make("notification", typeof(BuildingNotification)));
        Step();
        notification.GetComponent<BuildingNotification>().AnimationReady();
        Assert.False(notification.activeSelf);

        var prefab = Make("effect");
        var middle = Make("middle");
        middle.transform.SetParent(prefab.transform, false);
        var art = Make("art");
        art.transform.SetParent(middle.transform, false);
        // The listener sits only on index 1, so the count shows that RunCustomEvent picks the
        // event by its index.
        var events = new[] { new UnityEngine.Events.UnityEvent(), new UnityEngine.Events.UnityEvent() };
        int fired = 0;
        events[1].AddPersistentListener(() => fired++);
        Add<AnimationEvents>(art, ("customEvents", events));
        // Make leaves objects inactive, so the children are switched on for the clone's
        // AnimationEvents to be active.
        middle.SetActive(true); art.SetActive(true);
        var go = Pool.Instantiate(prefab);
        Step();
        var anim = go.GetComponentInChildren<AnimationEvents>();

        anim.RunCustomEvent(1);
        Assert.Equal(1, fired);
        // A direction of -1 mirrors the local x scale and leaves y and z at 1.
        anim.SetFlipDirection(-1);
        Assert.Equal(new Vector3(-1, 1, 1), anim.transform.localScale);
        // Two levels up from art, through middle, is the root effect, which goes back to the pool
        // while art itself stays active.
        anim.DestroyParentGameObject(2);
        Assert.False(go.activeSelf);
        Assert.True(anim.gameObject.activeSelf);

        Assert.Same(go, Pool.Instantiate(prefab));
        Step();
        var child = anim.gameObject;
        // DestroyGameObject destroys the child for good, so it is null after a frame, and the
        // pooled root stays active.
        anim.DestroyGameObject();
        Step();
        Assert.True(child == null);
        Assert.True(go.activeSelf);
    }
}
