/*
 * Checks that objects added to the overlay screen move every sprite renderer to the Overlay layer
 * while keeping their stacking. Each one must be removed exactly once, whether it is returned to
 * the pool, destroyed, or removed twice by hand. Removals counts the overlay screen's log lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OverlayTests : SceneTest
{
    static GameObject Sprites(string name)
    {
        // The root renderer sits at order 5 on the default layer and the child at order 2 on
        // Front, so the two start on different layers.
        var go = Make(name, typeof(SpriteRenderer));
        go.GetComponent<SpriteRenderer>().sortingOrder = 5;
        var child = new GameObject("child", typeof(SpriteRenderer));
        child.transform.SetParent(go.transform);
        child.GetComponent<SpriteRenderer>().sortingLayerName = "Front";
        child.GetComponent<SpriteRenderer>().sortingOrder = 2;
        return go;
    }

    static int Removals() { return EngineHost.Logs.Count(l => l.message.StartsWith("OverlayScreen:")); }

    [Fact]
    public void OverlayObjectsKeepTheirStackingAndLeaveOnceHoweverRemoved()
    {
        var overlay = Make("overlay", typeof(OverlayScreen)).GetComponent<OverlayScreen>();
        overlay.gameObject.SetActive(true);
        var pooled = Pool.Instantiate(Sprites("prefab"));
        var destroyed = Sprites("destroyed");
        var direct = Sprites("direct");
        destroyed.SetActive(true);
        direct.SetActive(true);
        var all = new[] { pooled, destroyed, direct };
        var objects = all.Select(overlay.Add).ToArray();

        foreach (var go in all)
        {
            var rends = go.GetComponentsInChildren<SpriteRenderer>();
            Assert.All(rends, r => Assert.Equal("Overlay", r.sortingLayerName));
            // In the shared Overlay layer the root keeps 5 and the Front child is raised to 102.
            Assert.Equal(new[] { 5, 102 }, rends.Select(r => r.sortingOrder));
        }

        Pool.Destroy(pooled);
        Object.Destroy(destroyed);
        objects[2].AutoRemove();
        // A second AutoRemove on the same object adds no removal.
        objects[2].AutoRemove();
        Step();
        Assert.Equal(3, Removals());
        foreach (var go in new[] { pooled, direct })
        {
            // Removal strips the OverlayObject component and restores each renderer's own layer
            // and order.
            Assert.Null(go.GetComponent<OverlayObject>());
            var rends = go.GetComponentsInChildren<SpriteRenderer>(true);
            Assert.Equal(new[] { "Default", "Front" }, rends.Select(r => r.sortingLayerName));
            Assert.Equal(new[] { 5, 2 }, rends.Select(r => r.sortingOrder));
        }

        // Destroying an object that was already removed logs nothing further.
        Object.Destroy(pooled);
        Step();
        Assert.Equal(3, Removals());
    }
}
