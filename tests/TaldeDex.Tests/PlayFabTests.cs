/*
 * Exercises the PlayFab controller held by Services: a login with the device id that tells new
 * users from returning ones, a server clock offset taken once at login, and the failure path of
 * the time request when not logged in. Services is cleared in the constructor, so each test logs
 * in afresh.
 */
using System;
using System.Linq;
using PlayFab;
using TaldeDex;
using UnityEngine;
using Xunit;

public class PlayFabTests : SceneTest
{
    public PlayFabTests() { ServicesTests.ResetServices(); }

    [Fact]
    public void ServicesLogsInWithTheDeviceIdAndTimeFollowsTheServer()
    {
        // The offset is set before the first GetInstance, so the login sees the shifted server
        // time.
        PlayFabClientAPI.ServerClockOffset = TimeSpan.FromHours(3);
        var playFab = Services.GetInstance().GetPlayFab();
        Assert.True(playFab.IsReady());
        Assert.True(playFab.IsLoggedIn());
        // The id is expected as exactly 16 uppercase hex digits.
        Assert.Matches("^[0-9A-F]{16}$", playFab.playfabId);
        Assert.Contains(EngineHost.Logs, l => l.message.EndsWith("(new user)"));

        // A second controller with the same device id finds the same account and logs it as an old
        // user.
        var again = new PlayFabController();
        again.Init();
        Assert.Equal(playFab.playfabId, again.playfabId);
        Assert.Contains(EngineHost.Logs, l => l.message.EndsWith("(old user)"));

        // The login asked the server once; the kept difference follows it without asking again.
        Assert.Single(EngineHost.Logs, l => l.message.StartsWith("Got time"));
        // The window of plus or minus 5 s around the 3 h offset allows for the time the test takes
        // to run.
        Assert.InRange(TimeKeeper.Now() - DateTime.UtcNow, TimeSpan.FromHours(3) - TimeSpan.FromSeconds(5), TimeSpan.FromHours(3) + TimeSpan.FromSeconds(5));
        Assert.Single(EngineHost.Logs, l => l.message.StartsWith("Got time"));

        DateTime? time = null;
        // The callback runs before the call returns here, so time already holds a value on the
        // next line.
        playFab.GetPlayfabTime(t => time = t, e => { });
        Assert.InRange(time.Value - DateTime.UtcNow, TimeSpan.FromHours(3) - TimeSpan.FromSeconds(5), TimeSpan.FromHours(3) + TimeSpan.FromSeconds(5));
    }

    [Fact]
    public void FailedLoginAndTimeWithoutLogin()
    {
        // An empty device id makes the login fail, yet the controller still reports itself ready.
        PlayFabSettings.DeviceUniqueIdentifier = "";
        var playFab = Services.GetInstance().GetPlayFab();
        Assert.True(playFab.IsReady());
        Assert.False(playFab.IsLoggedIn());
        Assert.Contains(EngineHost.Logs, l => l.type == LogType.Error && l.message.StartsWith("Error logging"));

        PlayFabError error = null;
        bool succeeded = false;
        // Without a login, only the error callback runs, with NotAuthenticated and a fixed
        // message.
        playFab.GetPlayfabTime(t => succeeded = true, e => error = e);
        Assert.False(succeeded);
        Assert.Equal(PlayFabErrorCode.NotAuthenticated, error.Error);
        Assert.Equal("Not logged in.", error.ErrorMessage);

        // Without a success callback nothing happens, not even the error.
        error = null;
        // The logs are cleared so that the Empty check covers only the next call.
        EngineHost.Logs.Clear();
        playFab.GetPlayfabTime(null, e => error = e);
        Assert.Null(error);
        Assert.Empty(EngineHost.Logs);
    }
}
