/*
 * Checks, per platform, how the ad network taken from the services sets up its drivers and which
 * one shows an ad, reading the host's log and the Java calls recorded by the AndroidJavaObject
 * stub. xUnit makes a new instance per test, so the constructor resets the services before every
 * test. Calls turns the recorded calls on one Java class into "Method(args)" strings, so whole
 * call sequences are compared in order.
 */
using System.Linq;
using TaldeDex;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    public AdsTests() { ServicesTests.ResetServices(); }

    /// <summary>
    /// Matches on the end of the class name, so a short name finds a qualified one; a call to Init
    /// with no arguments renders as "Init()".
    /// </summary>
    static string[] Calls(string javaClass)
    {
        return AndroidJavaObject.AllCalls.Where(c => c.ClassName.EndsWith(javaClass)).Select(c => c.Method + "(" + string.Join(", ", c.Args) + ")").ToArray();
    }

    [Fact]
    public void EditorAdsPlayThroughTheDummyDriversAndTheTryIsRecorded()
    {
        var ads = Services.GetInstance().GetAdNetwork();
        var regular = ads.GetAdHolder("regular");
        var rewarded = ads.GetAdHolder("rewarded");
        Assert.True(regular.WillShow() && rewarded.WillShow());
        // Cleared after the holders are fetched, so only the lines logged by the two Show calls
        // are compared.
        EngineHost.Logs.Clear();
        regular.Show();
        rewarded.Show();
        Assert.Equal(new[] {
            "===============================> SHOWING AD!!!! <===========================",
            "TaldeDex.GameAnalyticsDummy::SendDesignEvent(AdNetwork:TryDisplay:adcolony, 1)",
            "TaldeDex.AdColonyDummy::ShowVideoAd(regular)",
            "===============================> SHOWING AD!!!! <===========================",
            "TaldeDex.GameAnalyticsDummy::SendDesignEvent(AdNetwork:TryDisplay:adcolony, 1)",
            "TaldeDex.AdColonyDummy::ShowV4VCAd(rewarded)" }, EngineHost.Logs.Select(l => l.message));
    }

    [Fact]
    public void AndroidPluginsAreSetUpAndShowTheFirstReadyAd()
    {
        EngineHost.SetPlatform(RuntimePlatform.Android);
        AndroidJavaObject.SetAnswer("GetString", ""); // the tag manager has no data, as Java answers then
        // The platform is set first because the set-up calls on each plugin are asserted as soon
        // as GetAdNetwork returns.
        var ads = Services.GetInstance().GetAdNetwork();
        Assert.Equal(new[] { "Init()", "CacheInterstitial(regular)", "CacheRewardedVideo(rewarded)" }, Calls("Chartboost"));
        Assert.Equal(new[] { "Init()", "CacheRegularAd(#INMOBI_PLACEMENT_ID#)", "CacheRewardedAd(#INMOBI_PLACEMENT_ID_REWARDED#)" }, Calls("InMobi"));
        Assert.Equal(new[] { "Init()" }, Calls("Vungle"));

        // Only InMobi has a rewarded ad: the holder shows it there, with its placement id.
        AndroidJavaObject.SetAnswer("IsRewardedAdReady", true);
        // Leaves only show-time calls: AdColony is asked and passed over, then InMobi, answered
        // ready, plays, and the design event names inmobi.
        AndroidJavaObject.AllCalls.Clear();
        ads.GetAdHolder("rewarded").Show();
        Assert.Equal(new[] { "IsV4VCAdReady(#ADCOLONY_ZONE_ID_ANDROID_REWARDED#)" }, Calls("AdColony"));
        Assert.Equal(new[] { "IsRewardedAdReady(#INMOBI_PLACEMENT_ID_REWARDED#)", "PlayRewardedAd(#INMOBI_PLACEMENT_ID_REWARDED#)" }, Calls("InMobi"));
        Assert.Equal(new[] { "SendDesignEvent(AdNetwork:TryDisplay:inmobi, 1)" }, Calls("GameAnalytics"));
        Assert.Empty(Calls("Vungle"));

        // No regular ad anywhere: the holder won't show, and the failure is reported.
        AndroidJavaObject.AllCalls.Clear();
        // The answer set above still holds, yet regular has no ready ad, so Show reports
        // TotalFailure and no Show or Play method is called.
        var none = ads.GetAdHolder("regular");
        none.Show();
        Assert.False(none.WillShow());
        Assert.Equal(new[] { "SendDesignEvent(AdNetwork:TotalFailure:regular, 1)" }, Calls("GameAnalytics"));
        Assert.DoesNotContain(AndroidJavaObject.AllCalls, c => c.Method.StartsWith("Show") || c.Method.StartsWith("Play"));
    }

    [Fact]
    public void NullDriversHaveNoAdReady()
    {
        // LinuxPlayer is neither an editor nor a mobile platform in the Application stub.
        EngineHost.SetPlatform(RuntimePlatform.LinuxPlayer);
        var ads = Services.GetInstance().GetAdNetwork();
        Assert.False(ads.GetAdHolder("regular").WillShow());
        Assert.False(ads.GetAdHolder("rewarded").WillShow());
    }
}
