using System.Linq;
using TaldeDex;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    public AdsTests() { ServicesTests.ResetServices(); }

    static string[] Calls(string javaClass)
    {
        return AndroidJavaObject.AllCalls.Where(c => c.ClassName == "com.fentaragames.unity." + javaClass).Select(c => c.Method + "(" + string.Join(", ", c.Args) + ")").ToArray();
    }

    [Fact]
    public void EditorAdsPlayThroughTheDummyDriversAndTheTryIsRecorded()
    {
        var ads = Services.GetInstance().GetAdNetwork();
        var regular = ads.GetAdHolder("regular");
        var rewarded = ads.GetAdHolder("rewarded");
        Assert.True(regular.WillShow() && rewarded.WillShow());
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
        var ads = Services.GetInstance().GetAdNetwork();
        Assert.Equal(new[] { "Init()", "CacheInterstitial(regular)", "CacheRewardedVideo(rewarded)" }, Calls("FentaRaChartboost"));
        Assert.Equal(new[] { "Init()", "CacheRegularAd(#INMOBI_PLACEMENT_ID#)", "CacheRewardedAd(#INMOBI_PLACEMENT_ID_REWARDED#)" }, Calls("FentaRaInMobi"));
        Assert.Equal(new[] { "Init()" }, Calls("FentaRaVungle"));

        // Only InMobi has a rewarded ad: the holder shows it there, with its placement id.
        AndroidJavaObject.SetAnswer("com.fentaragames.unity.FentaRaInMobi", "IsRewardedAdReady", true);
        AndroidJavaObject.AllCalls.Clear();
        ads.GetAdHolder("rewarded").Show();
        Assert.Equal(new[] { "IsV4VCAdReady(#ADCOLONY_ZONE_ID_ANDROID_REWARDED#)" }, Calls("FentaRaAdColony"));
        Assert.Equal(new[] { "IsRewardedAdReady(#INMOBI_PLACEMENT_ID_REWARDED#)", "PlayRewardedAd(#INMOBI_PLACEMENT_ID_REWARDED#)" }, Calls("FentaRaInMobi"));
        Assert.Equal(new[] { "SendDesignEvent(AdNetwork:TryDisplay:inmobi, 1)" }, Calls("FentaRaGameAnalytics"));
        Assert.Empty(Calls("FentaRaVungle"));

        // No regular ad anywhere: the holder won't show, and the failure is reported.
        AndroidJavaObject.AllCalls.Clear();
        var none = ads.GetAdHolder("regular");
        none.Show();
        Assert.False(none.WillShow());
        Assert.Equal(new[] { "SendDesignEvent(AdNetwork:TotalFailure:regular, 1)" }, Calls("FentaRaGameAnalytics"));
        Assert.DoesNotContain(AndroidJavaObject.AllCalls, c => c.Method.StartsWith("Show") || c.Method.StartsWith("Play"));
    }

    [Fact]
    public void NullDriversHaveNoAdReady()
    {
        EngineHost.SetPlatform(RuntimePlatform.LinuxPlayer);
        var ads = Services.GetInstance().GetAdNetwork();
        Assert.False(ads.GetAdHolder("regular").WillShow());
        Assert.False(ads.GetAdHolder("rewarded").WillShow());
    }
}
