/*
 * Does Unity's part for 003's platform services. With the stand-in ad server's url on the command line
 * (e.g. http://127.0.0.1:5080): puts a Draper component with a canvas ad provider on a GameObject, starts it,
 * loads and shows an interstitial, taps it, loads a native ad with its image, tracks its view and takes its
 * action, asks for an empty placement, and reports the ad events; then updates a GATSClient on the served
 * tuning.json until it has fetched it twice, prints sampling values and properties and the tracking the server
 * counted. Then, with or without the url, sends a metric through NullCopernicus and round-trips it through
 * CopernicusSerializer, and runs the social screens on the native SDK stand-in (stubs/NimbleNative): an
 * AntFarmWrapper on a GameObject takes the player through name entry, sends a friend request by display name,
 * loads the friends list and inbound invitations, and accepts an invitation and removes a friend through the
 * debug menu's entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lanronix.Copernicus;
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
        if (args.Length > 1 || args.Length == 1 && !Uri.IsWellFormedUriString(args[0], UriKind.Absolute))
        {
            Console.Error.WriteLine("usage: Example [<stand-in ad server url, e.g. http://127.0.0.1:5080>]");
            return 2;
        }
        bool adsAndTuning = args.Length == 0 || AdsAndTuning(new Uri(args[0]));
        bool analytics = Analytics();
        return SocialScreens() && analytics && adsAndTuning ? 0 : 1;
    }

    private static bool AdsAndTuning(Uri server)
    {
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

        // A native ad: its image is loaded, its view tracked, and the player takes its action.
        bool nativeLoaded = false;
        Queue<DraperNativeUnityAd> nativeAds = new Queue<DraperNativeUnityAd>();
        Draper.Base.GetAds("store_banner", new Dictionary<string, string>(), ads => nativeAds = ads);
        foreach (DraperNativeUnityAd nativeAd in nativeAds)
        {
            draper.StartCoroutine(nativeAd.LoadCoroutine(ad => nativeLoaded = ad.IsLoaded));
            Console.WriteLine("native ad loaded: " + nativeLoaded + ", \"" + nativeAd.GetHashtablePayload()["title"] + "\" ("
                + nativeAd.GetTexture().width + "x" + nativeAd.GetTexture().height + ")");
            nativeAd.TrackView();
            Console.WriteLine("player takes the native ad's action");
            if (nativeAd.HandleAction())
            {
                Application.OpenURL(nativeAd.GetHashtablePayload()["action"] as string);
            }
        }

        // A placement the server has no ad for.
        bool emptyLoaded = true;
        Draper.Base.Load("empty_level_start", new Dictionary<string, string>(), ok => emptyLoaded = ok, 10);
        Console.WriteLine("empty placement loaded: " + emptyLoaded);

        // Remote tuning from the served tuning.json, whose GATS.RefreshInterval (1 s) brings a second fetch.
        GATSClient gats = new GATSClient("tuning.json", draperObject.GetComponent<UnityHttp>(), new ConsoleLog(), server + "gats");
        int fetches = 0;
        gats.RefreshEvent += (sender, e) => Console.WriteLine("tuning fetch " + ++fetches + " back: Greeting " + gats.GetStringProperty("Greeting", "")
            + ", GATS.RefreshInterval " + gats.GetIntegerProperty("GATS.RefreshInterval", 0));
        for (int frame = 0; frame < 50 && fetches < 2; frame++)
        {
            gats.Update();
            Thread.Sleep(100);
        }
        Console.WriteLine("sampling Battle: " + gats.GetSamplingValueFor("Battle") + ", Store: " + gats.GetSamplingValueFor("Store"));
        Console.WriteLine("Greeting: " + gats.GetStringProperty("Greeting", "") + ", MaxFriends: " + gats.GetIntegerProperty("MaxFriends", 0)
            + ", ShowBanner: " + gats.GetBooleanProperty("ShowBanner", false));
        Console.WriteLine("cached at " + Path.Combine(Application.persistentDataPath, "tuning.json"));
        Console.WriteLine("tracking counted by the server: " + new WWW(server + "stats").text);
        return fetches == 2 && loaded && nativeLoaded && !emptyLoaded;
    }

    private static bool Analytics()
    {
        Console.WriteLine("-- analytics");
        Hashtable metric = new Hashtable { { "level", 3 }, { "won", true } };
        ICopernicus copernicus = new NullCopernicus();
        copernicus.SendMetric("level_end", metric);
        copernicus.Update();
        copernicus.Close();
        Console.WriteLine("metric level_end sent, updated and closed through NullCopernicus (it sends nothing)");
        MemoryStream stream = new MemoryStream();
        CopernicusSerializer.serialize(stream, metric);
        stream.Position = 0;
        Hashtable back = (Hashtable)CopernicusSerializer.deserialize(stream);
        Console.WriteLine("metric written (" + stream.Length + " bytes) and read back: level " + back["level"] + ", won " + back["won"]);
        return back["level"].Equals(3) && back["won"].Equals(true);
    }

    private static bool SocialScreens()
    {
        Console.WriteLine("-- social screens on the native SDK stand-in");
        NimbleNexusWrapper nexus = new NimbleNexusWrapper();
        NimbleBridge_Error init = nexus.Initialize("example-anonymous-key", resolver => Console.WriteLine("persona conflict"));
        Console.WriteLine("account service initialised: " + init.IsNull() + ", status " + nexus.GetStatusInfo().status
            + ", persona " + nexus.GetPersona().personaId + " named " + nexus.GetPersona().displayName);

        // The scene: the data core with the two lists the screens fill, the debug menu, and the AntFarm object.
        GameObject core = new GameObject("DataCore", typeof(CarrotDataCore));
        foreach (string key in new[] { "Friends", "Invitations" })
        {
            GameObject list = new GameObject(key);
            list.AddComponent<FriendsDatabase>().DatabaseKey = key;
            list.transform.SetParent(core.transform, false);
        }
        CarrotCheatManager debugMenu = new GameObject("DebugMenu", typeof(CarrotCheatManager), typeof(CarrotDebugResponse)).GetComponent<CarrotCheatManager>();
        AntFarmWrapper antFarm = new GameObject("AntFarm").AddComponent<AntFarmWrapper>();
        antFarm.PersistNextSocialMenuKey = "social.nextMenu";
        antFarm.PersistDisplayNameKey = "social.displayName";
        antFarm.PersistNameHasError = "social.nameHasError";
        antFarm.PersistAddFriendRequestSuccess = "social.addFriendSent";
        antFarm.PersistAddFriendNameHasError = "social.addFriendNameHasError";
        PersistentData data = SpawningSingletonMonoBehaviour<PersistentData>.Instance;

        // Name entry: a taken name is refused, a free one is saved on the persona.
        Console.WriteLine("name chosen by the player: " + antFarm.HasPersonaNameBeenSetByUser());
        antFarm.ShowNameEntry(true, () => Console.WriteLine("name entry done, persona named " + nexus.GetPersona().displayName));
        foreach (string name in new[] { "Alice", "Gardener" })
        {
            Console.WriteLine("player enters the name " + name);
            data.Set(antFarm.PersistDisplayNameKey, name);
            antFarm.SaveSelectedDisplayName();
            Console.WriteLine("name refused: " + (data.Get(antFarm.PersistNameHasError) == "TRUE"));
        }
        Console.WriteLine("name chosen by the player: " + antFarm.HasPersonaNameBeenSetByUser());

        // The add-friend screen: the player types a display name and submits.
        antFarm.ShowAddFriend(true);
        AddFriend addFriend = new GameObject("AddFriendView").AddComponent<AddFriend>();
        addFriend.ButtonCancel = new GameObject("Cancel");
        addFriend.ButtonSubmit = new GameObject("Submit");
        addFriend.textEntryField = new GameObject("NameField", typeof(Text));
        addFriend.gameObject.SendMessage("Start");
        foreach (string name in new[] { "Nobody", "Bob" })
        {
            Console.WriteLine("player asks " + name + " to be friends");
            data.Set(antFarm.PersistAddFriendNameHasError, string.Empty);
            addFriend.textEntryField.GetComponent<Text>().text = name;
            addFriend.ButtonSubmit.GetComponent<CarrotButton>().Click();
            Console.WriteLine("name not found: " + (data.Get(antFarm.PersistAddFriendNameHasError) == "TRUE")
                + ", request sent: " + (data.Get(antFarm.PersistAddFriendRequestSuccess) == "TRUE"));
        }

        // The lists: inbound invitations and friends; the player takes the debug menu's entries to accept an
        // invitation, then to remove that friend.
        antFarm.FetchInboundInvitations(0, 10);
        antFarm.FetchFriendsList(0, 10);
        CarrotCheatManager.Command invitation = debugMenu.Commands.FirstOrDefault(c => c.Category == "Accept Invites");
        if (invitation == null)
        {
            return false;
        }
        Console.WriteLine("player takes the menu entry Accept Invites: " + invitation.Label);
        invitation.Callback(invitation.Data);
        bool taken = !debugMenu.Commands.Any(c => c.Category == "Accept Invites");
        Console.WriteLine("invitation gone from the menu: " + taken);
        antFarm.FetchFriendsList(0, 10);
        CarrotCheatManager.Command friend = debugMenu.Commands.FirstOrDefault(c => c.Category == "Remove Friends" && c.Label == invitation.Label);
        if (friend == null)
        {
            return false;
        }
        Console.WriteLine("player takes the menu entry Remove Friends: " + friend.Label);
        friend.Callback(friend.Data);
        antFarm.FetchFriendsList(0, 10);
        bool removed = !debugMenu.Commands.Any(c => c.Category == "Remove Friends");
        return nexus.GetPersona().displayName == "Gardener" && data.Get(antFarm.PersistAddFriendRequestSuccess) == "TRUE" && taken && removed;
    }
}
