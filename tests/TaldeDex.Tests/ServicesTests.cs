/*
 * Tests the per-platform backends chosen by the Services singleton: store, game services,
 * localization and the progress event. In the editor the store is a dummy that logs its calls, on
 * Android it is a Java store reached through AndroidJavaObject, and on another player it does
 * nothing. ResetServices clears the cached instance, so the next GetInstance builds for whichever
 * platform is set at that moment.
 */
using System.Linq;
using System.Reflection;
using TaldeDex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : SceneTest
{
    public ServicesTests() { ResetServices(); }

    /// <summary>Services is made once per run; a test that picks the platform starts it anew.</summary>
    internal static void ResetServices()
    {
        // Nulls the private static instance field through reflection.
        typeof(Services).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    /// <summary>
    /// Matches a substring in any logged message.
    /// </summary>
    static bool Logged(string text) { return EngineHost.Logs.Any(l => l.message.Contains(text)); }

    [Fact]
    public void RestorePurchasesReachesThePlatformStore()
    {
        // Editor: the button's click reaches StoreDummy.
        var go = Make("restore");
        var button = go.AddComponent<Button>();
        var restore = go.AddComponent<RestorePurchasesButton>();
        button.onClick.AddPersistentListener(restore.Restore);
        go.SetActive(true);
        button.Click();
        Assert.True(Logged("TaldeDex.StoreDummy::RestorePurchases()"));
        Assert.Empty(AndroidJavaObject.AllCalls);

        // Android: the Java store is made, initialised with the metadata, and asked to restore.
        ResetServices();
        EngineHost.SetPlatform(RuntimePlatform.Android);
        AndroidJavaObject.SetAnswer("GetString", ""); // the tag manager has no data, as Java answers then
        button.Click();
        // Expected: Init with the metadata, then RestorePurchases. Substring removes the class
        // name and one following character from each call's text.
        Assert.Equal(new[] { "Init(#META_DATA#)", "RestorePurchases()" },
            AndroidJavaObject.AllCalls.Where(c => c.ClassName.EndsWith("Store")).Select(c => c.ToString().Substring(c.ClassName.Length + 1)));

        // Another player: the Null store, nothing logged or called.
        ResetServices();
        EngineHost.Logs.Clear();
        // Logs and Java calls are cleared so the checks see only the Linux click.
        AndroidJavaObject.Reset();
        EngineHost.SetPlatform(RuntimePlatform.LinuxPlayer);
        button.Click();
        Assert.False(Logged("RestorePurchases"));
        Assert.Empty(AndroidJavaObject.AllCalls);
    }

    [Fact]
    public void OpenAchievementsSignsInFirstThenShows()
    {
        var open = Add<OpenAchievements>(Make("achievements"));
        open.gameObject.SetActive(true);
        // The first Open only signs in; only the second shows the achievements.
        open.Open();
        Assert.True(Services.GetInstance().GetGameServices().IsSignedIn());
        Assert.False(Logged("ShowAchievements"));
        open.Open();
        Assert.True(Logged("TaldeDex.GameServicesLocal::ShowAchievements()"));
    }

    [Fact]
    public void SignInStatesFollowTheAccountWhileEnabled()
    {
        var signIn = new GameObject("signIn");
        var signOut = new GameObject("signOut");
        var states = Add<SignInGameCenterStates>(Make("states"), ("signInRoot", signIn), ("signOutRoot", signOut));
        states.gameObject.SetActive(true);
        // On activation the signed-out state shows the signIn root.
        Assert.True(signIn.activeSelf);
        Assert.False(signOut.activeSelf);

        states.OnClickSignIn();
        Assert.False(signIn.activeSelf);
        Assert.True(signOut.activeSelf);

        // While disabled, the component ignores the sign-out; enabling it again brings the roots
        // back in line with the account.
        states.enabled = false;
        Services.GetInstance().GetGameServices().SignOut();
        Assert.True(signOut.activeSelf);

        states.enabled = true;
        Assert.True(signIn.activeSelf);
        Assert.False(signOut.activeSelf);
    }

    [Fact]
    public void UpdateSceneLocalizesItsCanvasAndOpensTheStore()
    {
        var canvas = new GameObject("canvas");
        var known = new GameObject("distance").AddComponent<Text>();
        known.transform.SetParent(canvas.transform, false);
        var unknown = EngineHost.CreateInactive("title", canvas.transform).AddComponent<Text>();
        known.text = "DISTANCE_FORMAT";
        unknown.text = "UPDATE_TITLE";

        var scene = Add<UpdateScene>(Make("update"), ("canvas", canvas));
        scene.gameObject.SetActive(true);
        Step();
        // The key on the active Text is replaced by its translation, while UPDATE_TITLE is left
        // unchanged.
        Assert.Equal("{0} m", known.text);
        Assert.Equal("UPDATE_TITLE", unknown.text);

        // On the default platform this opens the Google Play URL; on iPhone it opens the App Store
        // URL.
        scene.OnUpdateNow();
        EngineHost.SetPlatform(RuntimePlatform.IPhonePlayer);
        scene.OnUpdateNow();
        Assert.Equal(new[] { ProjectConfig.GOOGLE_PLAY_URL, ProjectConfig.APPLE_STORE_URL }, EngineHost.OpenedUrls);
    }

    [Fact]
    public void PartialHeightUIWritesTheHeightInTheLocalizedFormat()
    {
        var tower = GameCoreScene.Manager().tower;
        var text = new GameObject("height").AddComponent<Text>();
        Add<PartialHeightUI>(Make("partial"), ("partialHeightText", text)).gameObject.SetActive(true);

        // The height is set before the event, so the text shows it once progress counts as loaded.
        tower.PartialHeight = 12;
        // Nothing in the files loads progress: the event is raised as the save system would.
        ((System.Action)typeof(GameEventDispatcher).GetField("OnProgressLoaded", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))();
        Assert.Equal("12 m", text.text);
        tower.PartialHeight = 15;
        tower.Height = 40;
        // Later PartialHeight changes update the text; changing Height does not.
        Assert.Equal("15 m", text.text);
    }
}
