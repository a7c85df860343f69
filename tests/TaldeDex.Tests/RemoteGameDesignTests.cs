/*
 * Tests remote game-design data. On Android, Services reads a gzipped, base64-encoded JSON from a
 * tag manager and uses it to override store SKUs and the fields of components, by category and by
 * object name. Without that data, the built-in defaults stay in place. LoadRemote rebuilds
 * Services so that a new answer is read, and components already known get their values again on
 * each reload.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using TaldeDex;
using TaldeDex.Internal;
using UnityEngine;
using Xunit;

public class RemoteGameDesignTests : SceneTest
{
    public RemoteGameDesignTests() { ServicesTests.ResetServices(); }

    /// <summary>Services starts anew on Android, its tag manager answering "_data" with the JSON, gzipped and in base64.</summary>
    static void LoadRemote(string json)
    {
        var bytes = new MemoryStream();
        using (var gzip = new GZipOutputStream(bytes))
            gzip.Write(Encoding.UTF8.GetBytes(json));
        EngineHost.SetPlatform(RuntimePlatform.Android);
        AndroidJavaObject.SetAnswer("GetString", Convert.ToBase64String(bytes.ToArray()));
        ServicesTests.ResetServices();
        Services.GetInstance();
    }

    [Fact]
    public void StoreSkusComeFromTheRemoteData()
    {
        // The default SKU applies both before any remote data and on a desktop player.
        Assert.Equal("towerpower.inapp.gems2", StoreParams.GetSKU("gemsPack2"));
        EngineHost.SetPlatform(RuntimePlatform.LinuxPlayer);
        ServicesTests.ResetServices();
        Services.GetInstance();
        Assert.Equal("towerpower.inapp.gems2", StoreParams.GetSKU("gemsPack2"));

        LoadRemote("{\"STORE\": {\"gemsPack2\": \"remote.gems2\"}}");
        // The tag manager receives Init with the container id and then one GetString for _data.
        Assert.Equal(new[] { "Init(#GTM_CONTAINER#)", "GetString(_data)" },
            AndroidJavaObject.AllCalls.Where(c => c.ClassName.EndsWith("GoogleTagManager")).Select(c => c.Method + "(" + string.Join(", ", c.Args) + ")"));
        Assert.Equal("remote.gems2", StoreParams.GetSKU("gemsPack2"));
        Assert.Equal("towerpower.inapp.gems1", StoreParams.GetSKU("gemsPack1"));
        // A key known neither to the remote data nor to the defaults throws.
        Assert.Throws<Exception>(() => StoreParams.GetSKU("gemsPack9"));
    }

    [Fact]
    public void InstanceParamsComeByCategoryAndNameOrOverride()
    {
        // Traced: plain takes begin 2 from Enemies and 1.5 from Game and keeps its defaults for
        // the rest. Crow takes only its named entries, begin 3 and unlimited from Enemies.crow and
        // 0.5 from Game.crow, so it keeps the default initialSpawnFreq of 1 rather than the
        // category's 1.5.
        LoadRemote("{\"Enemies\": {\"begin\": 2, \"crow\": {\"begin\": 3, \"unlimited\": true}}, \"Game\": {\"initialSpawnFreq\": 1.5, \"crow\": {\"spawnFreqIncrement\": 0.5}}}");
        var plain = Add<SpawnIntervalDefinition>(Make("plain"));
        var crowObject = Make("crow");
        Add<GameDesignParamOverride>(crowObject, ("nameOverride", "crow"));
        var crow = Add<SpawnIntervalDefinition>(crowObject);
        // Plain is unknown to the holder until ProcessInstanceParams runs, while crow, with its
        // override component, can be updated at once.
        Assert.False(RemoteGameDesignParamsHolder.TryQuickUpdate(plain));
        RemoteGameDesign.ProcessInstanceParams(plain);
        Assert.True(RemoteGameDesignParamsHolder.TryQuickUpdate(crow));
        Assert.Equal((2f, false, 1.5f, 0.05f), (plain.begin, plain.unlimited, plain.initialSpawnFreq, plain.spawnFreqIncrement));
        Assert.Equal((3f, true, 1f, 0.5f), (crow.begin, crow.unlimited, crow.initialSpawnFreq, crow.spawnFreqIncrement));

        // New values: the kept fields are set again; a name outside any category is not a category's.
        LoadRemote("{\"Enemies\": {\"begin\": 4}, \"initialSpawnFreq\": 9}");
        // Plain's begin becomes 4. The top-level initialSpawnFreq of 9 sits in no category, so 1.5
        // stays. Crow keeps begin 3 because Enemies no longer has a crow entry.
        Assert.Equal((4f, 1.5f, 3f), (plain.begin, plain.initialSpawnFreq, crow.begin));
    }

    [Fact]
    public void ContainerGivesASubsetOrAllValues()
    {
        LoadRemote("{\"Camera\": {\"zoom\": 2.5}, \"Sound\": {\"volume\": 1}}");
        var container = Services.GetInstance().GetParameterContainer();
        Assert.Equal(2.5, container.GetValues("Camera")["zoom"]);
        // An unknown category returns the whole top level, the same object as GetValues with no
        // argument.
        Assert.Equal(new[] { "Camera", "Sound" }, container.GetValues("Music").Keys);
        Assert.Same(container.GetValues(), container.GetValues("Music"));
    }
}
