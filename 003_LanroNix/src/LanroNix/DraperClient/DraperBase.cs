/*
 * Requests ads for a placement by posting game variables as JSON to a URL built from scheme,
 * server, version, product, platform, language and placement. The returned ads are tried in order
 * with the registered provider whose AdType matches, and the first one that loads becomes the
 * current ad. Load starts the shared timer before posting, so a load that finishes late is
 * reported as a failure. Show plays the current ad once and then resets it to the empty ad. GetAds
 * wraps every complete ad as a native ad instead, LoadQuests filters quest replies through the
 * same timer, and listeners on AdEvents hear each step synchronously.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BravoNor.Multiplayer.Networking;
using LanroNix;
using LanroNix.Utilities;

namespace LanroNix.DraperClient
{
	public class DraperBase
	{
		public enum DraperAdEventType
		{
			AdRequested,
			EmptyAdDataReceived,
			AdDataReceived,
			Timeout,
			AdLoaded,
			AdShown,
			AdClicked,
			AdClosed,
		}
		
		public struct DraperAdEvent
		{
			public DraperAdEventType EventType;
			public string Placement;
			public string AdId;
		}
		
		public delegate void DraperAdEventHandler(DraperAdEvent adEvent);
		public event DraperAdEventHandler AdEvents;
		
		private const string version = "3";
		private readonly string urlFormat;
		private readonly IHttp http;
		private readonly List<IAdProvider> adProviders;
		private readonly ITimer timer;
		private readonly QuestClient questClient;

		private struct AdWithMetaData
		{
			public IAd IAd;
			public string Id;
			public string Placement;
		}

		/// <summary>
		/// Stands for "nothing loaded", so a Show before any successful load, or a second Show,
		/// plays EmptyAd.Instance with empty id and placement.
		/// </summary>
		private static readonly AdWithMetaData EmptyAdWithMetaData = new AdWithMetaData()
		{
			IAd = EmptyAd.Instance,
			Placement = string.Empty,
			Id = string.Empty
		};
		
		/// <summary>
		/// Set only by TryLoadAd when a provider reports a loaded ad, and cleared only by Show.
		/// </summary>
		private AdWithMetaData currentAd { get; set; }
		
		public DraperBase(string UrlScheme, string Server, string Product, string Platform, string Language, IHttp Http, ITimer timer, string QuestServiceEndpoint = "not used")
		{
			// The placement slot is passed in as the literal "{0}", so it survives as a
			// placeholder; with scheme S, server H, product P, platform X and language L the
			// format is "SH/3/P/X/L/{0}", filled by CreateUrlForPlacement.
			this.urlFormat = String.Format("{0}{1}/{2}/{3}/{4}/{5}/{6}", UrlScheme, Server, version, Product, Platform, Language, "{0}");
			this.http = Http;
			adProviders = new List<IAdProvider>();
			this.currentAd = EmptyAdWithMetaData;
			this.timer = timer;

			// The quest client shares the same IHttp, so quest and ad requests go through one
			// transport.
			this.questClient = new QuestClient(Product, Platform, Language, http, QuestServiceEndpoint);
		}

		public void AddProvider(IAdProvider provider)
		{
			adProviders.Add(provider);
		}
	
		public void Load(string Placement, Dictionary<string, string> Parameters, Action<bool> HasLoadedCallback, int TimeoutSeconds)
		{
			Hashtable requestBody = new Hashtable();
			Hashtable gameVariables = new Hashtable();
			// Each parameter is copied into a nested "game_variables" object, giving a body of the
			// form {"game_variables":{key:value,...}}.
			foreach (KeyValuePair<string, string> parameter in Parameters)
			{
				gameVariables.Add(parameter.Key, parameter.Value);
			}
			requestBody.Add("game_variables", gameVariables);

			if(this.AdEvents != null)
			{
				this.AdEvents(new DraperAdEvent{EventType = DraperAdEventType.AdRequested, Placement = Placement});
			}
			
			// The timer starts before the request, so the timeout covers both the server round
			// trip and provider loading; TryLoadAd checks it once an ad has loaded.
			this.timer.Start(TimeoutSeconds);
			// The status code is not inspected: any body without an "ads" array decodes to an
			// empty queue, which leads to a false callback and an EmptyAdDataReceived event.
			this.http.Post(this.CreateUrlForPlacement(Placement), JSON.JsonEncode(requestBody), delegate(int status, string body)
			{
				HandleAdResponse(HasLoadedCallback, body, Placement);
			});
		}
		
		public void Show(ShowCompletedDelegate ShowCompleted)
		{
			// The struct is copied here so the completion callback still reports the ad that was
			// shown after currentAd is reset below.
			AdWithMetaData nowShowing = currentAd;

			if(this.AdEvents != null)
			{
				this.AdEvents(new DraperAdEvent{EventType = DraperAdEventType.AdShown, Placement = nowShowing.Placement, AdId = nowShowing.Id});
			}
			
			nowShowing.IAd.Show(delegate(bool wasClicked)
			{
				// The caller hears the result before listeners get the AdClicked or AdClosed
				// event.
				ShowCompleted(wasClicked);

				if(this.AdEvents != null)
				{
					this.AdEvents(new DraperAdEvent{EventType = (wasClicked)?DraperAdEventType.AdClicked : DraperAdEventType.AdClosed, Placement = nowShowing.Placement, AdId = nowShowing.Id});
				}
			});
			
			// The reset happens right after Show is called, possibly before the ad completes, so
			// each loaded ad can be shown only once.
			currentAd = EmptyAdWithMetaData;
		}

		public void LoadQuests(string PlayerId, Dictionary<string, string> Parameters, Action<Queue<Quest>> QuestResponseCallback, int TimeoutSeconds)
		{
			this.timer.Start(TimeoutSeconds);
			Action<Queue<Quest>> ResponseCallback = delegate(Queue<Quest> quests)
			{
				// Quests that arrive after the timeout are dropped, and QuestResponseCallback is
				// then never called.
				if (this.timer.TimeoutExceeded())
					return;

				QuestResponseCallback(quests);
			};
			questClient.GetQuests(PlayerId, Parameters, ResponseCallback);
		}

		public void GetAds(string Placement, Dictionary<string, string> Parameters, Action<Queue<DraperNativeUnityAd>> HasLoadedCallback)
		{
			Hashtable requestBody = new Hashtable();
			Hashtable gameVariables = new Hashtable();
			foreach (KeyValuePair<string, string> parameter in Parameters)
			{
				gameVariables.Add(parameter.Key, parameter.Value);
			}
			requestBody.Add("game_variables", gameVariables);

			if(this.AdEvents != null)
			{
				this.AdEvents(new DraperAdEvent{EventType = DraperAdEventType.AdRequested, Placement = Placement});
			}
			
			// Unlike Load, this path starts no timer, so native ads are delivered whenever the
			// response arrives.
			this.http.Post(this.CreateUrlForPlacement(Placement), JSON.JsonEncode(requestBody), delegate(int status, string body)
			{
				LoadPersistentAds(HasLoadedCallback, CreateAdQueue(body), Placement);
			});
		}
		
		private string CreateUrlForPlacement(string Placement)
		{
			return String.Format(urlFormat, Placement);
		}
		
		private void HandleAdResponse(Action<bool> hasLoadedCallback, string body, string placement)
		{
			Queue<Hashtable> adQueue = CreateAdQueue(body);
			
			EventAdDataReceived(placement, adQueue);
			
			TryLoadAd(hasLoadedCallback, adQueue, placement);
		}

		private void EventAdDataReceived(string placement, Queue<Hashtable> adQueue)
		{
			if(this.AdEvents != null)
			{
				foreach(Hashtable adJson in adQueue)
				{
					if(adJson == null)
						continue;
					
					// AdId is null when an ad has no string "id".
					this.AdEvents(new DraperAdEvent{EventType = DraperAdEventType.AdDataReceived, Placement = placement, AdId = adJson["id"] as string});
				}
			}
		}

		private Queue<Hashtable> CreateAdQueue(string body)
		{
			Queue<Hashtable> queue = new Queue<Hashtable>();
			// A body that is not a JSON object, or that has no "ads" array, yields an empty queue.
			Hashtable reply = JSON.JsonDecode(body) as Hashtable;
			if (reply != null)
			{
				ArrayList adList = reply["ads"] as ArrayList;
				if (adList != null)
				{
					for (int i = 0; i < adList.Count; i++)
					{
						queue.Enqueue((Hashtable)adList[i]);
					}
				}
			}
			return queue;
		}

		private void TryLoadAd(Action<bool> hasLoadedCallback, Queue<Hashtable> ads, string placement)
		{
			// Also reached when every ad in the queue failed to load, because each failure
			// recurses with the remaining queue.
			if (ads.Count <= 0)
			{
				hasLoadedCallback(false);
				
				if(this.AdEvents != null)
				{
					this.AdEvents(new DraperAdEvent{EventType = DraperAdEventType.EmptyAdDataReceived, Placement = placement});
				}
				
				return;
			}

			Hashtable adJson = ads.Dequeue();
			// A provider code with no registered match falls back to NullAdProvider.Instance.
			IAdProvider provider = this.GetProvider(adJson["provider"] as string);
			provider.CreateAd(adJson["payload"] as Hashtable, delegate(IAd ad)
			{
				// An ad that loads becomes current even when the timeout has passed, so a later
				// Show can still play it.
				if (ad.IsLoaded)
				{
					currentAd = new AdWithMetaData{
						IAd = CreateTrackableAd(adJson, ad),
						Id = adJson["id"] as string,
						Placement = placement
					};

					if (timer.TimeoutExceeded())
					{
						// Load complete but Timeout has already expired, call failure
						if(this.AdEvents != null)
						{
							this.AdEvents(new DraperAdEvent{EventType = DraperAdEventType.Timeout, Placement = placement, AdId = adJson["id"] as string});
						}
						hasLoadedCallback(false);
					}
					else
					{
						if(this.AdEvents != null)
						{
							this.AdEvents(new DraperAdEvent{EventType = DraperAdEventType.AdLoaded, Placement = placement, AdId = adJson["id"] as string});
						}
						// Reports the loaded state of the tracking wrapper rather than assuming
						// true.
						hasLoadedCallback(currentAd.IAd.IsLoaded);
					}
				}
				else
				{
					// On failure the next queued ad is tried, so a queue of three ads where only
					// the third loads gives three CreateAd calls.
					TryLoadAd(hasLoadedCallback, ads, placement);
				}
			});
		}

		private IAd CreateTrackableAd(Hashtable adJson, IAd ad)
		{
			// A "reward" key in the payload selects AdWithReward; otherwise a plain TrackAd
			// carries the view, click and install tracking URLs.
			return ((adJson["payload"] as Hashtable).ContainsKey("reward"))
				? new AdWithReward(ad, http, adJson["view_track"] as string, adJson["click_track"] as string, adJson["install_track"] as string, adJson["payload"] as Hashtable)
				: new TrackAd(ad, http, adJson["view_track"] as string, adJson["click_track"] as string, adJson["install_track"] as string);
		}

		private void LoadPersistentAds(Action<Queue<DraperNativeUnityAd>> hasLoadedCallback, Queue<Hashtable> ads, string placement)
		{
			EventAdDataReceived(placement, ads);

			var nativeAds = new Queue<DraperNativeUnityAd>();
			
			if (ads.Count <= 0)
			{
				// An empty queue is passed rather than null, so callers always get a queue.
				hasLoadedCallback(nativeAds);
				return;
			}

			foreach (Hashtable ad in ads)
			{
				// Ads missing payload, view_track or click_track are skipped; install_track is
				// optional and becomes null when absent.
				if (ad.ContainsKey("payload") && ad.ContainsKey("view_track") && ad.ContainsKey("click_track"))
				{
					var json = JSON.JsonEncode(ad["payload"]);
					var nativeAd = new DraperNativeUnityAd(
						http, 
						json, 
						ad["view_track"] as string,
						ad["click_track"] as string,
						new AppStoreView(),
						ad["install_track"] as string);
					
					nativeAds.Enqueue(nativeAd);
				}
			}

			hasLoadedCallback(nativeAds);
		}

		private IAdProvider GetProvider(string providerCode)
		{
			IAdProvider result = NullAdProvider.Instance;
			for (int i = 0; i < this.adProviders.Count; i++)
			{
				IAdProvider adProvider = this.adProviders[i];
				// The match ignores case and the first registered provider wins, so "Video"
				// matches a provider whose AdType is "video".
				if (string.Compare(providerCode, adProvider.AdType, StringComparison.OrdinalIgnoreCase) == 0)
				{
					result = adProvider;
					break;
				}
			}
			return result;
		}

		private string UrlEncode(string s)
		{
			return Uri.EscapeUriString(s);
		}
	}
}
