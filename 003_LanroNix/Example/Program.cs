/*
 * Does Unity's part for 003's platform services, against the stand-in ad server given on the
 * command line (e.g. http://127.0.0.1:5080): puts a Draper component with a canvas ad provider on a
 * GameObject, starts it, loads and shows an interstitial, taps it, and reports the ad events and the
 * tracking the server counted; then updates a GATSClient on the served tuning.json until it has
 * loaded and prints sampling values and properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using LanroNix;
using LanroNix.DraperClient;
using LanroNix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private class ConsoleLog : ILog
    {
        public void Debug(string message) { Console.WriteLine("debug: " + message); }
        public void Warning(string message) { Console.WriteLine("warning: " + message); }
        public void Error(string message) { Console.WriteLine("error: " + message); }
    }

    public static int Main(string[] args)
    {
        if (args.Length < 1 || !Uri.IsWellFormedUriString(args[0], UriKind.Absolute))
        {
            Console.Error.WriteLine("usage: Example <stand-in server url, e.g. http://127.0.0.1:5080>");
            return 2;
        }
        Uri server = new Uri(args[0]);
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "lanronix-example");

        // The scene: a Draper object with an HTTP component and, as its child, a canvas ad provider
        // whose prefab is an interstitial with its images.
        GameObject draperObject = new GameObject("Draper", typeof(UnityHttp));
        Draper draper = draperObject.AddComponent<Draper>();
        draper.UrlScheme = server.Scheme + "://";
        draper.Server = server.Authority;
        draper.Product = "example";
        draper.Platform = "console";
        draper.Language = "en";
        GameObject prefab = new GameObject("DraperInterstitial");
        DraperUnityCanvasInterstitial template = prefab.AddComponent<DraperUnityCanvasInterstitial>();
        template.background = prefab.AddComponent<Image>();
        template.closeButton = prefab.AddComponent<Image>();
        template.adRawImage = prefab.AddComponent<RawImage>();
        prefab.SetActive(false);
        GameObject providerObject = new GameObject("AdProvider");
        providerObject.transform.SetParent(draperObject.transform, false);
        providerObject.AddComponent<DraperNativeCanvasAdProvider>().AdPrefab = prefab;
        draperObject.SendMessage("Start");

        Draper.Base.AdEvents += e => Console.WriteLine("ad event: " + e.EventType + " placement=" + e.Placement + " ad=" + e.AdId);
        bool loaded = false;
        Draper.Base.Load("level_end", new Dictionary<string, string> { { "level", "3" } }, ok => loaded = ok, 10);
        Console.WriteLine("interstitial loaded: " + loaded);
        Draper.Base.Show(clicked => Console.WriteLine("interstitial finished, clicked: " + clicked));
        foreach (DraperUnityCanvasInterstitial shown in providerObject.GetComponentsInChildren(typeof(DraperUnityCanvasInterstitial)))
        {
            Console.WriteLine("player taps the ad (" + shown.adRawImage.texture.width + "x" + shown.adRawImage.texture.height + ")");
            shown.HandleClicked();
        }
        Console.WriteLine("tracking counted by the server: " + new WWW(server + "stats").text);

        // Remote tuning from the served tuning.json.
        GATSClient gats = new GATSClient("tuning.json", draperObject.GetComponent<UnityHttp>(), new ConsoleLog(), server + "gats");
        for (int frame = 0; frame < 50 && !gats.IsInitialized(); frame++)
        {
            gats.Update();
            Thread.Sleep(100);
        }
        Console.WriteLine("tuning loaded: " + gats.IsInitialized());
        Console.WriteLine("sampling Battle: " + gats.GetSamplingValueFor("Battle") + ", Store: " + gats.GetSamplingValueFor("Store"));
        Console.WriteLine("Greeting: " + gats.GetStringProperty("Greeting", "") + ", MaxFriends: " + gats.GetIntegerProperty("MaxFriends", 0)
            + ", ShowBanner: " + gats.GetBooleanProperty("ShowBanner", false));
        Console.WriteLine("cached at " + Path.Combine(Application.persistentDataPath, "tuning.json"));
        return gats.IsInitialized() && loaded ? 0 : 1;
    }
}
