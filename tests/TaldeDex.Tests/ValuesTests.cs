/*
 * Tests that ProtectedInt stores a transformed form yet reads back its assigned value through
 * conversions, Set/Get, increments, ISerializable and XML. It also tests that GameplayTime keeps
 * elapsed seconds across XML, and that PlatformMessage fills public fields from JSON, converts
 * numbers and logs an error for unsupported field types.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using TaldeDex;
using TaldeDex.Internal;
using UnityEngine;
using Xunit;

public class ValuesTests : SceneTest
{
    /// <summary>
    /// Serializes to a string and deserializes a fresh instance, so a value passes only if its
    /// state survives the XML form.
    /// </summary>
    static T XmlRoundTrip<T>(T value)
    {
        var serializer = new XmlSerializer(typeof(T));
        var writer = new StringWriter();
        serializer.Serialize(writer, value);
        return (T)serializer.Deserialize(new StringReader(writer.ToString()));
    }

    [Fact]
    public void ProtectedIntKeepsItsValueButNotItsPlainForm()
    {
        ProtectedInt p = 0x12345678;
        // The stored field must not equal the plain number.
        Assert.NotEqual(0x12345678, p.value);
        Assert.Equal(0x12345678, (int)p);
        p.Set(-7);
        Assert.Equal(-7, p.Get());
        // Traced: -7, then two increments and one decrement, gives -6.
        p++;
        p++;
        p--;
        Assert.Equal(-6, (int)p);

        var info = new SerializationInfo(typeof(ProtectedInt), new FormatterConverter());
        p.GetObjectData(info, new StreamingContext());
        // The serialized entry "v" holds the plain value, not the stored form.
        Assert.Equal(-6, info.GetInt32("v"));
        Assert.Equal(-6, new ProtectedInt(info, new StreamingContext()).Get());

        Assert.Equal(1000000, XmlRoundTrip(new ProtectedInt(1000000)).Get());
    }

    [Fact]
    public void GameplayTimeXmlKeepsElapsedSeconds()
    {
        var time = new GameplayTime();
        // Back-dates the private start time by 100 seconds; the 99 to 102 range allows time to
        // pass during the round trip.
        EngineHost.Set(time, "lastTime", DateTime.Now - TimeSpan.FromSeconds(100));
        Assert.InRange(XmlRoundTrip(time).GetElapsedTime().TotalSeconds, 99, 102);
    }

    public class MessageWithList : PlatformMessage
    {
        public int[] items;
        public int count;
        public MessageWithList(string json) : base(json) { }
    }

    [Fact]
    public void PlatformMessageFillsFieldsFromJson()
    {
        // The unknown key is ignored, and the absent fields keep their defaults.
        var activation = new MessageProductActivation("{\"sku\":\"gems_10\",\"active\":true,\"orderId\":\"o-1\",\"unknown\":3}");
        Assert.Equal("gems_10", activation.sku);
        Assert.True(activation.active);
        Assert.Equal("o-1", activation.orderId);
        Assert.False(activation.restoring);
        Assert.Null(activation.receipt);

        var load = new MessageGameStateLoad("{\"playtime\":3600.0,\"data\":\"abc\"}");
        // The JSON double 3600.0 lands in a long field as 3600.
        Assert.Equal(3600L, load.playtime);
        Assert.Equal("abc", load.data);

        var withList = new MessageWithList("{\"items\":[1,2],\"count\":2.5}");
        // The array field is left null with an error logged, while count still receives 2 from
        // 2.5.
        Assert.Null(withList.items);
        Assert.Equal(2, withList.count);
        Assert.Contains(EngineHost.Logs, l => l.type == LogType.Error && l.message == "Unsupported type for PlatformMessage! items");
    }
}
