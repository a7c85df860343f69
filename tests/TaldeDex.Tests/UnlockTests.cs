/*
 * Tests the avatar unlock flow: a gem carried by a bird, clouds that show, carry or remove
 * avatars, a vase that ends when its follower arrives, and the fusion clear button. Spawning
 * exposes SpawnLogic's spawning field, Art makes a one-unit sprite at 9 pixels per unit,
 * AvatarPrefab builds an active avatar with settings and flippable art, and Cloud builds a cloud
 * of the given type with an animator and an active storage vase prefab. Most tests activate
 * objects, call one entry point, then step or run time before checking positions, parents,
 * triggers, logs and destroyed objects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class UnlockTests : SceneTest
{
    class Spawning : SpawnLogic { public bool On { get { return spawning; } } }

    static Sprite Art() { return Sprite.Create(new Texture2D(9, 9), new Rect(0, 0, 9, 9), Vector2.one / 2, 9); }

    static Avatar AvatarPrefab(string name, Avatar.AvatarRarity rarity)
    {
        var go = Make(name);
        Add<AvatarSettings>(go, ("avatarName", name), ("avatarRarity", rarity));
        var art = Make("art", typeof(SpriteRenderer), typeof(BoxCollider), typeof(Flippable));
        art.transform.SetParent(go.transform, false);
        var avatar = Add<Avatar>(go, ("art", art));
        art.SetActive(true); go.SetActive(true); // active, as a prefab asset is
        return avatar;
    }

    static T Cloud<T>() where T : ShowAvCloud
    {
        var go = Make("cloud", typeof(Animator));
        var vase = Make("vase", typeof(StorageVase)); vase.SetActive(true);
        // The vase prefab is activated here, so each Cloud call adds one StorageVase to the scene
        // counts checked later.
        return Add<T>(go, ("animator", go.GetComponent<Animator>()), ("avatarParent", go.transform), ("storageVasePrefab", vase.GetComponent<StorageVase>()));
    }

    [Fact]
    public void GemBirdKilledInDefenceUnlocksAnyOtherDeathCancels()
    {
        // The test needs the game manager, a SpawnLogic to stop, an UnlockManager whose unlocks
        // run A then B, a cloud factory, and references placing the cloud stage at (0, 5, 0).
        var manager = GameCoreScene.Manager();
        Make("spawn", typeof(Spawning)).SetActive(true);
        Add<UnlockManager>(Make("unlock"), ("unlockOrder", new[] { AvatarPrefab("A", Avatar.AvatarRarity.Epic), AvatarPrefab("B", Avatar.AvatarRarity.Rare) })).gameObject.SetActive(true);
        var cloudPrefab = Cloud<UnlockAvatarCloud>();
        cloudPrefab.gemSprite = cloudPrefab.gameObject.AddComponent<SpriteRenderer>();
        Add<AvatarCloudFactory>(Make("factory"), ("unlockAvatarCloudPrefab", cloudPrefab)).gameObject.SetActive(true);
        var stage = Make("stage", typeof(CloudSlot)); stage.transform.position = new Vector3(0, 5, 0); stage.SetActive(true);
        var refs = manager.unlockReferences = Add<UnlockReferences>(Make("refs"), ("unlockSlots", stage), ("unlockCloudStage1Transform", stage.transform));
        refs.unlockCloudParent = refs.transform; refs.gameObject.SetActive(true);

        var gems = new[] { Art(), Art(), Art() };
        var bird = Make("bird", typeof(BirdLife));
        var gem = Make("gem", typeof(SpriteRenderer));
        gem.transform.SetParent(bird.transform, false);
        Add<UnlockGemInBird>(gem, ("gemSprites", gems), ("gemSprite", gem.GetComponent<SpriteRenderer>())).gameObject.SetActive(true);
        bird.transform.position = new Vector3(2, 0, 0);
        // kill takes a pooled copy of the bird, lets one frame pass so its gem is set up, then has
        // it die, killed or not.
        Func<bool, GameObject> kill = killed => { var b = Pool.Instantiate(bird); Step(); b.GetComponent<BirdLife>().Die(killed); return b; };

        // Killed outside the defence, or not killed in it: cancelled, A stays next.
        Assert.Same(gems[2], kill(true).GetComponentInChildren<SpriteRenderer>(true).sprite);
        // Each of the two cancellations logs its own message, so the count is 2; gems[2] is the
        // sprite the gem showed for A.
        manager.ChangeState<DefendState>();
        kill(false);
        Assert.Equal(2, EngineHost.Logs.FindAll(l => l.message.Contains("unlock of A cancelled")).Count);
        Assert.Null(Object.FindObjectOfType<UnlockAvatarCloud>());

        // A kill in DefendState stops spawning and spawns an A Cloud at the bird's position with
        // the same gem; two seconds later it has reached the stage, and the next unlock gem
        // carries B's Rare rarity.
        kill(true);
        Assert.False(Object.FindObjectOfType<Spawning>().On);
        var cloud = Object.FindObjectOfType<UnlockAvatarCloud>();
        Assert.Equal((gems[2], "A Cloud", new Vector3(2, 0, 0)), (cloud.gemSprite.sprite, cloud.GetComponentInChildren<Avatar>().name, cloud.transform.position));
        RunFor(2f);
        Assert.Equal(stage.transform.position, cloud.transform.position);
        Assert.Equal(Avatar.AvatarRarity.Rare, UnlockManager.Instance.GetUnlockGem().avatarRarity);
    }

    [Fact]
    public void AvatarCloudShowsExitsAndCallsBackOnce()
    {
        // The stats widget has one root per rarity; when shown only the rare root stays active, so
        // the hierarchy reads as the clone plus rare.
        var widget = Make("stats", typeof(Text), typeof(Button));
        var roots = new[] { Make("common"), Make("rare"), Make("epic") };
        foreach (var r in roots) { r.transform.SetParent(widget.transform, false); r.SetActive(true); }
        Add<RarityTag>(widget, ("raritiesRoots", roots));
        var maker = Add<UIWidgetMaker>(Make("maker"), ("fusedAvatarStatsPrefab", widget));
        maker.gameObject.SetActive(true);
        var prefab = AvatarPrefab("A", Avatar.AvatarRarity.Rare);
        int calls = 0;

        var cloud = Cloud<ShowAvCloud>(); cloud.gameObject.SetActive(true);
        // Setup copies the avatar into the cloud as A Cloud with its art flipped, collider
        // disabled and sorted on Front at order 1, and shows a stats widget named A that locks the
        // screen.
        cloud.Setup(prefab, new Vector3(3, 1, 0), () => calls++);
        var avatar = cloud.GetComponentInChildren<Avatar>();
        var art = avatar.art.GetComponent<SpriteRenderer>();
        Assert.Equal(("A Cloud", true, false, "Front", 1), (avatar.name, art.flipX, avatar.art.GetComponent<Collider>().enabled, art.sortingLayerName, art.sortingOrder));
        var shown = maker.GetComponentInChildren<RarityTag>();
        Assert.Equal(new[] { "stats(Clone)", "rare" }, Array.ConvertAll(shown.GetComponentsInChildren<Transform>(), t => t.name));
        Assert.Equal("A", shown.GetComponent<Text>().text);
        Assert.True(maker.IsScreenLocked());

        // Clicking the widget releases the lock; Exit sets the Exit trigger and makes one copy of
        // the vase prefab, and the cloud's parent stays at the Setup position.
        shown.GetComponent<Button>().Click();
        cloud.Exit();
        Assert.False(maker.IsScreenLocked());
        Assert.True(cloud.GetComponent<Animator>().IsTriggerSet("Exit"));
        Assert.Equal(2, Object.FindObjectsOfType<StorageVase>().Length); // the prefab and one copy
        Assert.True(cloud.transform.parent.position == new Vector3(3, 1, 0));
        // CloseRdy before destroying the cloud runs the callback once and destroys the avatar
        // copy.
        cloud.CloseRdy();
        Object.Destroy(cloud.gameObject); Step();
        Assert.True(calls == 1 && avatar == null);

        // Not stored: no vase; destroyed before closing: called back on destroy.
        cloud = Cloud<ShowAvCloud>(); cloud.gameObject.SetActive(true);
        cloud.Setup(prefab, Vector3.zero, () => calls++, false);
        cloud.Exit();
        Object.Destroy(cloud.gameObject); Step();
        // Only the vase prefab made by Cloud is added, and the callback raises calls to 2.
        Assert.Equal(3, Object.FindObjectsOfType<StorageVase>().Length); // one more prefab, no copy
        Assert.Equal(2, calls);
    }

    [Fact]
    public void CloudsCarryTheirAvatarThenLeave()
    {
        var av = AvatarPrefab("A", Avatar.AvatarRarity.Common);
        var stockPrefab = Make("stock");
        Add<CloudAvatarStock>(stockPrefab, ("offSet", new Vector3(0, 2, 0)), ("yCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0))));
        var stock = Pool.Instantiate(stockPrefab);
        // After 18 steps the stock, holding the avatar as its child, is at (3, 2, 0); 20 steps
        // later it is back in the pool, since Pool.Instantiate returns the same object.
        stock.GetComponent<CloudAvatarStock>().StockAvatar(av, new Vector3(6, 0, 0));
        Step(18);
        Assert.True(stock.transform.position == new Vector3(3, 2, 0));
        Assert.Same(stock.transform, av.transform.parent);
        Step(20);
        Assert.Same(stock, Pool.Instantiate(stockPrefab));

        var cam = Make("camera", typeof(Camera)); cam.transform.position = new Vector3(0, 0, -10); cam.SetActive(true);
        var killer = Make("killer", typeof(Visibility));
        killer.AddComponent<SpriteRenderer>().sprite = Art();
        var flat = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
        Add<CloudAvatarKiller>(killer, ("speed", new Vector3(0, 6, 0)), ("oscillations", new[] { flat, flat, flat })).gameObject.SetActive(true);
        // KillAvatar makes the avatar a child of the killer, which is at (0, 3, 0) after 30 steps;
        // after 60 more both the killer and the avatar are destroyed.
        killer.GetComponent<CloudAvatarKiller>().KillAvatar(av);
        Step(30);
        Assert.True(killer.transform.position == new Vector3(0, 3, 0));
        Assert.Same(killer.transform, av.transform.parent);
        Step(60);
        Assert.True(killer == null && av == null);
    }

    [Fact]
    public void InventoryVaseEndsWhenItsFollowerArrives()
    {
        var vase = Make("vase", typeof(Animator));
        var inventory = Add<UnlockInventoryVase>(vase, ("minDistance", 0.1f));
        var follower = Make("follower", typeof(SmoothFollow)); follower.transform.position = new Vector3(0, 4, 0);
        inventory.smoothFollow = follower.GetComponent<SmoothFollow>();
        follower.SetActive(true); vase.SetActive(true);
        // StartFollow is sent as an animation event would call it; the follower starts 4 units
        // away, End is not set after 10 steps, and within 2 s End is set, the follower destroyed
        // and the reference cleared.
        vase.SendMessage("StartFollow"); // an animation event
        Step(10);
        Assert.False(vase.GetComponent<Animator>().IsTriggerSet("End"));
        RunFor(2f);
        Assert.True(vase.GetComponent<Animator>().IsTriggerSet("End") && follower == null && inventory.smoothFollow == null);
    }

    [Fact]
    public void ClearButtonShowsOnlyWhileThePlatformHoldsAvatars()
    {
        var platform = Make("platform", typeof(FusionPlatform));
        var av = AvatarPrefab("A", Avatar.AvatarRarity.Common);
        av.transform.SetParent(platform.transform);
        var button = Make("clear", typeof(CanvasGroup), typeof(ClearFussionButton));
        var group = button.GetComponent<CanvasGroup>();
        platform.SetActive(true); button.SetActive(true);
        // With an avatar under the platform the button is shown and interactable; Clear destroys
        // the avatar, and two steps later the button is hidden and not interactable.
        Step();
        Assert.Equal((1f, true), (group.alpha, group.interactable));
        button.GetComponent<ClearFussionButton>().Clear();
        Step(2);
        Assert.True(av == null && group.alpha == 0 && !group.interactable);
    }
}
