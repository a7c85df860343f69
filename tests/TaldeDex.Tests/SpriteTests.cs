/*
 * Drives sprite components through the scene host: each test builds inactive objects with Make,
 * sets private fields through Add, activates them and advances frames with Step before reading
 * renderer, animator or transform state. MakeSprite supplies square sprites whose pixel size sets
 * their world size, which the resizing test relies on. The tests cover facing and sorting layer
 * following a parent's horizontal motion, clicks and a one-shot flag cycling sprites, an animator
 * getting a random trigger and a controller chosen by avatar name, Visibility naming the side a
 * sprite spills over, and two resizers tracking a renderer and a RectTransform.
 */
using UnityEngine;
using Xunit;

public class SpriteTests : SceneTest
{
    /// <summary>
    /// Square texture with a centred pivot and 100 pixels per unit, so 100 pixels make a sprite one
    /// unit wide and 400 make it four.
    /// </summary>
    static Sprite MakeSprite(string name, int pixels = 100)
    {
        var s = Sprite.Create(new Texture2D(pixels, pixels), new Rect(0, 0, pixels, pixels), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }

    [Fact]
    public void FacingAndLayerFollowHorizontalMotion()
    {
        // Only the bird moves below; the art child, with FlipForMovement and LayerForMovement,
        // reacts to its parent's motion, and the wing half a unit right of centre shows whether
        // child positions get mirrored.
        var bird = Make("bird");
        var art = Make("art", typeof(FlipForMovement));
        art.transform.SetParent(bird.transform, false);
        Add<LayerForMovement>(art, ("leftLayer", "Back"), ("rightLayer", "Front"));
        var wing = Make("wing", typeof(SpriteRenderer));
        wing.transform.SetParent(art.transform, false);
        wing.transform.localPosition = new Vector3(0.5f, 0f, 0f);
        wing.SetActive(true);
        art.SetActive(true);
        bird.SetActive(true);
        Step();
        var renderers = art.GetComponentsInChildren<SpriteRenderer>();

        // Moving left flips every renderer, mirrors the wing from x 0.5 to -0.5 and puts all
        // renderers on the Back layer named by leftLayer.
        bird.transform.position += Vector3.left;
        Step();
        Assert.All(renderers, r => Assert.True(r.flipX));
        Assert.Equal(-0.5f, wing.transform.localPosition.x, 4);
        Assert.All(renderers, r => Assert.Equal(SortingLayer.NameToID("Back"), r.sortingLayerID));

        // A purely vertical move keeps the last facing, and a second left move leaves the wing at
        // -0.5 instead of mirroring it back, so flipping follows a change of horizontal direction
        // only.
        bird.transform.position += Vector3.up;
        Step();
        Assert.True(renderers[0].flipX);
        bird.transform.position += Vector3.left;
        Step();
        Assert.Equal(-0.5f, wing.transform.localPosition.x, 4);

        // Moving right clears flipX and switches every renderer to the Front layer from
        // rightLayer.
        bird.transform.position += Vector3.right;
        Step();
        Assert.All(renderers, r => Assert.False(r.flipX));
        Assert.All(renderers, r => Assert.Equal(SortingLayer.NameToID("Front"), r.sortingLayerID));
    }

    [Fact]
    public void AClickCyclesTheSpritesAndTestClimbersAdvancesEachSection()
    {
        var a = MakeSprite("a"); var b = MakeSprite("b"); var c = MakeSprite("c");
        var go = Make("clickable", typeof(SpriteRenderer));
        Add<ChangeSprite>(go).Sprites = new[] { a, b };
        var s1 = Make("s1", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        var s2 = Make("s2", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        s1.sprite = b; s2.sprite = c;
        // ChangeSpriteTowerNow asks for one pass in the first update: each section moves to the
        // sprite after its current one in TowerSprites, b to c and c wrapping round to a, and the
        // flag is cleared afterwards.
        var climbers = Add<TestClimbers>(go, ("TowerSections", new[] { s1, s2 }), ("TowerSprites", new[] { a, b, c }), ("ChangeSpriteTowerNow", true));
        go.SetActive(true);
        Step();

        Assert.Same(c, s1.sprite);
        Assert.Same(a, s2.sprite);
        Assert.Equal("TestClimbers (a)", go.name);
        Assert.False(EngineHost.Get<bool>(climbers, "ChangeSpriteTowerNow"));

        var renderer = go.GetComponent<SpriteRenderer>();
        // A click is a press frame followed by a release frame; the first click shows b and the
        // second wraps back to a, as Sprites holds only a and b.
        void Click() { EngineHost.SetMouseButton(0, true); Step(); EngineHost.SetMouseButton(0, false); Step(); }
        Click();
        Assert.Same(b, renderer.sprite);
        Click();
        Assert.Same(a, renderer.sprite);
    }

    [Fact]
    public void AnimatorsGetARandomPickAndTheAvatarsController()
    {
        var go = Make("fx", typeof(AutoRndAnimator));
        var idle = new RuntimeAnimatorController { name = "idle" };
        var genie = new RuntimeAnimatorController { name = "genie" };
        var animator = go.GetComponent<Animator>();
        animator.runtimeAnimatorController = idle;
        // NameAnimator is a private nested type, so one entry is built by reflection, pairing the
        // name Genie with the genie controller, and placed in a typed one-element array the
        // animators field accepts.
        var entry = System.Activator.CreateInstance(typeof(RecoverNotification).GetNestedType("NameAnimator", System.Reflection.BindingFlags.NonPublic));
        EngineHost.Set(entry, "name", "Genie");
        EngineHost.Set(entry, "animatorController", genie);
        var list = System.Array.CreateInstance(entry.GetType(), 1);
        list.SetValue(entry, 0);
        var notification = Add<RecoverNotification>(go, ("avatarAnimator", animator), ("animators", list));
        // Setting avatar to the entry's name makes the first update replace idle with genie, while
        // AutoRndAnimator sets RandomTrigger and a RandomRange between 0 and 1.
        notification.avatar = "Genie";
        go.SetActive(true);
        Step();

        Assert.True(animator.IsTriggerSet("RandomTrigger"));
        float range = animator.GetFloat("RandomRange");
        Assert.InRange(range, 0f, 1f);
        Assert.Same(genie, animator.runtimeAnimatorController);
    }

    [Theory]
    [InlineData(0f, 0f, Visibility.ScreenVisibility.visible)]
    [InlineData(-5f, 0f, Visibility.ScreenVisibility.leftMiddleOverflow)]
    [InlineData(5f, 8f, Visibility.ScreenVisibility.rightTopOverflow)]
    [InlineData(0f, -8f, Visibility.ScreenVisibility.centerBottomOverflow)]
    [InlineData(-3.6f, 0f, Visibility.ScreenVisibility.visible)]
    public void VisibilityTellsTheSideASpriteOverflows(float x, float y, Visibility.ScreenVisibility expected)
    {
        // The camera sits 10 units back and looks along +z at the origin, so the one-unit sprite
        // at the origin is fully on screen; at x -3.6 it still counts as visible with the 0.1 left
        // margin.
        var cam = Make("camera", typeof(Camera));
        cam.transform.position = new Vector3(0, 0, -10);
        cam.SetActive(true);
        var go = Make("sprite", typeof(SpriteRenderer));
        go.GetComponent<SpriteRenderer>().sprite = MakeSprite("s");
        go.transform.position = new Vector3(x, y, 0);
        var visibility = Add<Visibility>(go, ("leftMargin", 0.1f));
        go.SetActive(true);

        // No frame is stepped; the bool is true only for visible, and the out value names the side
        // in every case.
        Assert.Equal(expected == Visibility.ScreenVisibility.visible, visibility.TestVisibility(out var side));
        Assert.Equal(expected, side);
    }

    [Fact]
    public void SizesFollowTheirTargets()
    {
        // The target sprite is 4 units wide and the fitted one 1 unit, so the expected x scale 4.5
        // is 4 / 1 plus the 0.5 offset, with y and z left at 1.
        var target = Make("target", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        target.sprite = MakeSprite("wide", 400);
        var go = Make("fitted", typeof(SpriteRenderer));
        go.GetComponent<SpriteRenderer>().sprite = MakeSprite("s", 100);
        var resize = Add<ResizeByRenderer>(go, ("adjustHorizontal", true), ("horizontalOffset", 0.5f));
        resize.targetRenderer = target;
        var panel = Make("panel", typeof(RectTransform));
        ((RectTransform)panel.transform).sizeDelta = new Vector2(200, 50);
        var frame = Make("frame", typeof(RectTransform));
        // The frame copies the panel's sizeDelta plus sizeOffset: 200 + 20 by 50 + 10 gives 220 by
        // 60.
        Add<ResizeByTarget>(frame, ("target", panel.transform)).sizeOffset = new Vector2(20, 10);
        go.SetActive(true);
        frame.SetActive(true);
        Step(2);

        Assert.Equal(new Vector3(4.5f, 1f, 1f), go.transform.localScale);
        Assert.Equal(new Vector2(220, 60), ((RectTransform)frame.transform).sizeDelta);

        // While the target renderer is disabled its new 0.5-unit sprite is ignored and x stays
        // 4.5, though the frame still follows the panel to 120 by 110; re-enabled, x becomes 0.5 /
        // 1 + 0.5 = 1.
        target.enabled = false;
        target.sprite = MakeSprite("narrow", 50);
        ((RectTransform)panel.transform).sizeDelta = new Vector2(100, 100);
        Step();
        Assert.Equal(4.5f, go.transform.localScale.x);
        Assert.Equal(new Vector2(120, 110), ((RectTransform)frame.transform).sizeDelta);
        target.enabled = true;
        Step();
        Assert.Equal(1f, go.transform.localScale.x);
    }
}
