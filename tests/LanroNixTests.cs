// Tests of 003's platform services (Draper ads, GATS tuning, Copernicus serializer) against the
// stand-in ad server on a free loopback port, with the UnityEngine stand-in doing Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AdServerStandIn;
using Lanronix.Copernicus;
using LanroNix;
using LanroNix.DraperClient;
using LanroNix.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so every test gets its own server, temporary folder,
/// scene list and event list, and Dispose tears them down after it.
/// </summary>
public class LanroNixTests : IDisposable
{
    /// <summary>
    /// Every level goes into one list, so an empty list shows nothing was logged at any level.
    /// </summary>
    private class TestLog : ILog
    {
        public readonly List<string> Lines = new List<string>();
        public void Debug(string message) { Lines.Add(message); }
        public void Warning(string message) { Lines.Add(message); }
        public void Error(string message) { Lines.Add(message); }
    }

    private readonly AdServer server;
    /// <summary>
    /// A GUID in the name gives each instance its own folder, removed with its contents in Dispose.
    /// </summary>
    private readonly string tuningFolder = Path.Combine(Path.GetTempPath(), "lanronix-tests-" + Guid.NewGuid().ToString("N"));
    private readonly List<GameObject> scene = new List<GameObject>();
    private readonly List<DraperBase.DraperAdEventType> events = new List<DraperBase.DraperAdEventType>();

    public LanroNixTests()
    {
        Directory.CreateDirectory(Path.Combine(tuningFolder, "served"));
        // The served subfolder, handed to the server below, holds this tuning file: a Battle
        // throttle of 0.25 and three properties, two of which the tuning test reads back.
        File.WriteAllText(Path.Combine(tuningFolder, "served", "tuning.json"),
            "{\"Throttles\":{\"Battle\":{\"value\":0.25}},\"Properties\":{\"Greeting\":\"hello\",\"MaxFriends\":42,\"GATS.RefreshInterval\":60}}");
        server = new AdServer(Loopback.FreePort(), Path.Combine(tuningFolder, "served"));
        server.Start();
    }

    public void Dispose()
    {
        scene.ForEach(UnityEngine.Object.Destroy);
        server.Dispose();
        Directory.Delete(tuningFolder, true);
    }

    private GameObject MakeDraper()
    {
        GameObject draperObject = new GameObject("Draper", typeof(UnityHttp), typeof(Draper));
        GameObject providerObject = new GameObject("Provider");
        providerObject.transform.SetParent(draperObject.transform, false);
        // The interstitial prefab has its three image fields filled and is kept inactive; the
        // provider on the child object is given it.
        GameObject prefab = new GameObject("Interstitial");
        DraperUnityCanvasInterstitial interstitial = prefab.AddComponent<DraperUnityCanvasInterstitial>();
        interstitial.background = prefab.AddComponent<Image>();
        interstitial.closeButton = prefab.AddComponent<Image>();
        interstitial.adRawImage = prefab.AddComponent<RawImage>();
        prefab.SetActive(false);
        providerObject.AddComponent<DraperNativeCanvasAdProvider>().AdPrefab = prefab;
        // The prefab has no parent, so it is listed on its own for Dispose to destroy.
        scene.AddRange(new[] { draperObject, prefab });

        // The server's base URL is split into its scheme and the rest of the URL, which Configure
        // receives as separate arguments.
        Draper.Configure("http://", server.BaseUrl.Substring("http://".Length), "product", "platform", "en");
        Draper.Base.AdEvents += e => events.Add(e.EventType);
        return draperObject;
    }

    [Fact]
    public void InterstitialLoadsShowsAndTracksItsView()
    {
        GameObject draperObject = MakeDraper();
        // Both stay null unless their callbacks run; since the asserts follow the calls with no
        // waiting, the callbacks must have run by then.
        bool? loaded = null;
        bool? clicked = null;

        Draper.Base.Load("level_end", new Dictionary<string, string> { { "level", "3" } }, ok => loaded = ok, 10);
        Draper.Base.Show(wasClicked => clicked = wasClicked);
        DraperUnityCanvasInterstitial shown = (DraperUnityCanvasInterstitial)draperObject.GetComponentsInChildren(typeof(DraperUnityCanvasInterstitial)).Single();
        Assert.True(shown.IsShowing);
        Assert.Equal(320, ((Texture2D)shown.adRawImage.texture).width);
        // Closing without a click gives clicked false, one view on the server and no click.
        shown.Close();

        Assert.True(loaded);
        Assert.False(clicked);
        Assert.Equal(1, server.Count("view"));
        Assert.Equal(0, server.Count("click"));
        Assert.Equal(new[] { DraperBase.DraperAdEventType.AdRequested, DraperBase.DraperAdEventType.AdDataReceived, DraperBase.DraperAdEventType.AdLoaded,
            DraperBase.DraperAdEventType.AdShown, DraperBase.DraperAdEventType.AdClosed }, events);
    }

    [Fact]
    public void NativeAdLoadsWithItsPayload()
    {
        GameObject draperObject = MakeDraper();
        Queue<DraperNativeUnityAd> ads = null;

        Draper.Base.GetAds("store_banner", new Dictionary<string, string>(), queue => ads = queue);
        DraperNativeUnityAd ad = ads.Single();
        draperObject.GetComponent<Draper>().StartCoroutine(ad.LoadCoroutine(a => { }));
        // Tracking the view and then HandleAction each reach the server once, counted as one view
        // and one click.
        ad.TrackView();

        Assert.True(ad.IsLoaded);
        Assert.Equal("Stand-in ad for store_banner", ad.GetHashtablePayload()["title"]);
        Assert.Equal(320, ad.GetTexture().width);
        Assert.True(ad.HandleAction());
        Assert.Equal(1, server.Count("view"));
        Assert.Equal(1, server.Count("click"));
    }

    [Fact]
    public void EmptyAnswerIsReportedAsEmpty()
    {
        MakeDraper();
        bool? loaded = null;

        // An empty placement ends with EmptyAdDataReceived in place of the data, load and show
        // events.
        Draper.Base.Load("empty_placement", new Dictionary<string, string>(), ok => loaded = ok, 10);

        Assert.False(loaded);
        Assert.Equal(new[] { DraperBase.DraperAdEventType.AdRequested, DraperBase.DraperAdEventType.EmptyAdDataReceived }, events);
    }

    [Fact]
    public void TuningIsLoadedCachedAndRead()
    {
        GameObject httpObject = new GameObject("Http", typeof(UnityHttp));
        scene.Add(httpObject);
        // The tuning file is expected to be written under this path after the fetch, as the
        // File.Exists check asserts.
        Application.persistentDataPath = tuningFolder;
        TestLog log = new TestLog();
        GATSClient client = new GATSClient("tuning.json", httpObject.GetComponent<UnityHttp>(), log, server.BaseUrl + "/gats");
        Assert.False(client.IsInitialized());
        // Before any fetch the sampling value is 1; once initialized, a name missing from the
        // throttles gives 0 instead.
        Assert.Equal(1, client.GetSamplingValueFor("Battle"));
        double seenByHandler = 1;
        // The handler reads the value inside the refresh event, showing the new tuning is in place
        // when it fires.
        client.RefreshEvent = (sender, args) => seenByHandler = client.GetSamplingValueFor("Battle");

        client.Update();

        Assert.True(client.IsInitialized());
        Assert.Equal(0.25, seenByHandler);
        Assert.Equal(0.25, client.GetSamplingValueFor("Battle"));
        Assert.Equal(0, client.GetSamplingValueFor("Unknown"));
        Assert.Equal(42, client.GetIntegerProperty("MaxFriends", 0));
        Assert.Equal("hello", client.GetStringProperty("Greeting", null));
        Assert.True(File.Exists(Path.Combine(tuningFolder, "tuning.json")));
        Assert.Equal(1, server.Count("gats"));

        // A second client gives the property with no Update call of its own, and neither client
        // wrote anything to the log.
        GATSClient cached = new GATSClient("tuning.json", httpObject.GetComponent<UnityHttp>(), log, server.BaseUrl + "/gats");
        Assert.Equal(42, cached.GetIntegerProperty("MaxFriends", 0));
        Assert.Empty(log.Lines);
    }

    [Fact]
    public void AnalyticsSerializerRoundTrips()
    {
        Hashtable metric = new Hashtable { { "type", "battle_end" }, { "turns", 7 }, { "won", true } };
        MemoryStream stream = new MemoryStream();

        // Position goes back to 0 before reading; the boxed 7 must come back as an int, since a
        // boxed long would not equal the int 7 in Assert.Equal.
        CopernicusSerializer.serialize(stream, metric);
        stream.Position = 0;
        Hashtable back = (Hashtable)CopernicusSerializer.deserialize(stream);

        Assert.Equal("battle_end", back["type"]);
        Assert.Equal(7, back["turns"]);
        Assert.Equal(true, back["won"]);
    }
}
