/*
 * Checks that the Analytics facade forwards each call to the services that take it, and that
 * ScreenAnalytics components log screen changes as a stack. Recorder proxies stand in for the
 * three service interfaces and write into one shared list, so one expected array fixes both the
 * targets and their order across services. The screen test reads the names back from the host's
 * log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TaldeDex;
using TaldeDex.Internal;
using UnityEngine;
using Xunit;

public class AnalyticsTests : SceneTest
{
    public AnalyticsTests()
    {
        ServicesTests.ResetServices();
        // Clears the private static instance of GamePlayAnalytics; GetField gives null if the
        // field is renamed, and the SetValue call then throws.
        typeof(GamePlayAnalytics).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    /// <summary>A service that writes down each call it gets, as "Interface.Method(args)".</summary>
    public class Recorder : DispatchProxy
    {
        public List<string> calls;
        protected override object Invoke(MethodInfo method, object[] args)
        {
            // Arguments print through their ToString, so 1.99 and 120 appear as written; non-void
            // calls return a new instance of the return type, which for value types is their
            // default.
            calls.Add(method.DeclaringType.Name + "." + method.Name + "(" + string.Join(", ", args) + ")");
            return method.ReturnType == typeof(void) ? null : Activator.CreateInstance(method.ReturnType);
        }
    }

    static T Record<T>(List<string> calls)
    {
        // DispatchProxy builds a type that implements interface T and derives from Recorder; the
        // cast through object reaches that Recorder to hand it the list.
        T service = DispatchProxy.Create<T, Recorder>();
        ((Recorder)(object)service).calls = calls;
        return service;
    }

    [Fact]
    public void CallsReachTheServicesThatTakeThem()
    {
        var calls = new List<string>();
        var analytics = new Analytics(Record<IAppsFlyer>(calls), Record<IFacebookInternal>(calls), Record<IGameAnalytics>(calls));
        analytics.RegisterPurchase(new ProductListing { sku = "gems", price = 1.99, currency = "EUR" }, "order", "google", "pack", "shop", "receipt", "sig");
        analytics.LevelAchieved(3, 120, false);
        analytics.SinkVirtualResource("gem", 5, "avatar", "genie");
        analytics.SendQualityEvent("tutorial_done");
        analytics.SetUserEmail("a@b.c");
        analytics.LevelStarted(4);
        // 1.99 reaches GameAnalytics as 199, in hundredths; SendQualityEvent and SetUserEmail
        // reach only AppsFlyer, and LevelStarted only GameAnalytics.
        Assert.Equal(new[] {
            "IAppsFlyer.TrackPurchaseEvent(1.99, pack, gems, EUR)",
            "IFacebookInternal.LogPurchase(gems, 1.99, EUR)",
            "IGameAnalytics.AddBusinessEventWithCurrency(EUR, 199, pack, gems, shop, receipt, google, sig)",
            "IAppsFlyer.TrackLevelAchieved(3, 120)",
            "IFacebookInternal.LevelAchieved(3, 120)",
            "IGameAnalytics.LevelAchieved(3, 120)",
            "IFacebookInternal.SpentCredits(gem, 5, avatar, genie)",
            "IGameAnalytics.SinkVirtualResource(gem, 5, avatar, genie)",
            "IAppsFlyer.SendQualityEvent(tutorial_done)",
            "IAppsFlyer.SetUserEmail(a@b.c)",
            "IGameAnalytics.LevelStarted(4)" }, calls);
    }

    static string[] Screens()
    {
        // Substring(26) drops the 26-character prefix "GamePlayAnalytics: screen ", leaving the
        // screen name.
        return EngineHost.Logs.Select(l => l.message).Where(m => m.StartsWith("GamePlayAnalytics: screen ")).Select(m => m.Substring(26)).ToArray();
    }

    static ScreenAnalytics Screen(string name, bool stack)
    {
        var screen = Add<ScreenAnalytics>(Make(name), ("screenName", name), ("stackScreen", stack));
        screen.gameObject.SetActive(true);
        // One frame runs after activation, so whatever the screen logs lands before the next
        // screen is made.
        Step();
        return screen;
    }

    [Fact]
    public void ScreensArePushedPoppedAndReplaced()
    {
        var main = Screen("main", true);
        var store = Screen("store", true);
        UnityEngine.Object.Destroy(store.gameObject);
        Step();
        Screen("settings", false);
        UnityEngine.Object.Destroy(Screen("", true).gameObject);
        Step();
        UnityEngine.Object.Destroy(main.gameObject);
        Step();
        // Trace: main and store are pushed; destroying store shows main again; settings, not
        // stacked, replaces it; the unnamed screen and destroying main add nothing.
        Assert.Equal(new[] { "main", "store", "main", "settings" }, Screens());
    }
}
