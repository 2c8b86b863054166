/*
 * Keeps remote sampling rates and tuning properties parsed from a JSON document with Throttles and
 * Properties sections. The constructor loads the copy last saved in the persistent data folder.
 * After that, the owner must call Update regularly: it sends an HTTP GET whenever the counter has
 * expired, then restarts the counter with refreshInterval. A 200 reply replaces the in-memory
 * values, is saved to disk, and can change the interval through the GATS.RefreshInterval property.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using BravoNor.Multiplayer.Networking;
using HttpResponseDelegate = BravoNor.Multiplayer.Networking.HttpResponseDelegate;

namespace LanroNix.Utilities
{
    public class GATSClient : IThrottle
    {
        private static readonly string GATS_BASE_URL = "https://gats.services.example";
        private static readonly string GATS_VERSION = "v2";

        /// <summary>
        /// Never assigned, so it holds 0, which an initialized client reports for any key without a
        /// value.
        /// </summary>
        private static readonly double DEFAULT_THROTTLE_VALUE; // Default catch-all value
        /// <summary>
        /// Returned for every key until the first server reply has been handled.
        /// </summary>
        private static readonly double UNINITIALIZED_THROTTLE_VALUE = 1;

        private string mGameThrottleFile;
        /// <summary>
        /// Stays null until a parsed document has a Throttles dictionary; mPropertiesValues, in
        /// contrast, is never null.
        /// </summary>
        private IDictionary mThrottleValues;
        private IDictionary mPropertiesValues;
        /// <summary>
        /// Set only in OnGATSResponse, so a config loaded from disk at construction fills the
        /// properties but leaves sampling lookups returning 1.
        /// </summary>
        private bool mIsInitialized;
        private string mRawJsonBody = string.Empty;
        private string mGatsUrl = string.Empty;
        private IHttp mHttp;
        private ILog mLog;
        private Counter mCounter;

        protected TimeSpan refreshInterval = TimeSpan.FromMinutes(5);

        private event EventHandler RefreshEventInternal;
        public EventHandler RefreshEvent { get { return RefreshEventInternal; } set { RefreshEventInternal = value; } }

        // Public
        public GATSClient(string inGameThrottleFile, IHttp inHttp, ILog inLog, string gatsUrl = "")
        {
            mGameThrottleFile = inGameThrottleFile;
            mHttp = inHttp;
            mLog = inLog;
            mPropertiesValues = new Hashtable();  // Allocate this here because of ContainsProperty function (it doesn't check if not null)
            // Starts with a zero span rather than refreshInterval; Update sends a request whenever
            // this counter reports expired.
            mCounter = new Counter(TimeSpan.Zero);
            mGatsUrl = gatsUrl;

            TryLoadLocalConfig();
        }

        public virtual double GetSamplingValueFor(string key)
        {
            if (!IsInitialized())
            {
                return UNINITIALIZED_THROTTLE_VALUE;
            }

            double value = DEFAULT_THROTTLE_VALUE;

            // Example: with Throttles {"Battle": {"value": 0.25}}, key Battle yields 0.25, while
            // an unknown key or a missing Throttles section yields 0.
            if ((mThrottleValues != null)
                && mThrottleValues.Contains(key))
            {
                IDictionary section = mThrottleValues[key] as IDictionary;

                // "value"
                if (section.Contains("value"))
                {
                    value = Convert.ToDouble(section["value"]);
                }
            }

            return value;
        }

        public virtual bool ContainsProperty(string key)
        {
            return mPropertiesValues.Contains(key);
        }

        public virtual float GetFloatProperty(string key, float defaultValue)
        {
            return GetProperty(key, defaultValue);
        }

        public virtual int GetIntegerProperty(string key, int defaultValue)
        {
            return GetProperty(key, defaultValue);
        }

        public virtual bool GetBooleanProperty(string key, bool defaultValue)
        {
            return GetProperty(key, defaultValue);
        }

        public virtual string GetStringProperty(string key, string defaultValue)
        {
            return mPropertiesValues.Contains(key) ? Convert.ToString(mPropertiesValues[key]) : defaultValue;
        }

        public virtual bool IsInitialized()
        {
            return mIsInitialized;
        }

        public virtual string GetFullPayload()
        {
            return mRawJsonBody;
        }

        public virtual void Update()
        {
            if (mCounter.Expired())
            {
                // The counter is restarted right after sending, not when the reply arrives, so a
                // failed request is retried one interval later.
                mHttp.Get(GetGATSUrl(), OnGATSResponse);

                mCounter = new Counter(refreshInterval);
            }
        }

        public virtual void SetRefreshInterval(TimeSpan timeSpan)
        {
            refreshInterval = timeSpan;

            // Only a running counter is restarted; an expired one is left alone so the fetch due
            // on the next Update is not postponed.
            if (!mCounter.Expired())
            {
                mCounter = new Counter(refreshInterval);
            }
        }

        // Protected
        protected void TryLoadLocalConfig()
        {
            string config = ReadLocalConfigFile();

            if (!String.IsNullOrEmpty(config))
            {
                ProcessJsonResponse(config);
            }
        }

        protected virtual string ReadLocalConfigFile()
        {
            string config = string.Empty;

            string defaultPath = Application.persistentDataPath + "/" + mGameThrottleFile;
            if (File.Exists(defaultPath))
            {
                config = File.ReadAllText(defaultPath);
            }
            else
            {
                Debug.Log("Local config file (" + defaultPath + ") does not exist");
            }

            return config;
        }

        protected virtual void WriteLocalConfigFile(string contents)
        {
            string defaultPath = Application.persistentDataPath + "/" + mGameThrottleFile;

            using (FileStream fs = new FileStream(defaultPath, FileMode.Create))
            {
                using (StreamWriter writer = new StreamWriter(fs))
                {
                    writer.Write(contents);
                }
            }
        }

        // Private
        private T GetProperty<T>(string key, T defaultValue) where T : struct
        {
            try
            {
                // Example: a stored "42" read as an int gives 42, while "abc" throws
                // FormatException, which is logged and answered with the default.
                return mPropertiesValues.Contains(key) ? (T)Convert.ChangeType(mPropertiesValues[key], typeof(T)) : defaultValue;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                mLog.Warning("GATS cannot parse value for '" + key + "': " + e.Message);
                return defaultValue;
            }
        }

        protected string GetGATSUrl()
        {
            // Seconds since 1970 in UTC, used as the query string so every request URL differs.
            string unixTimestamp = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds.ToString();
            // A URL passed to the constructor replaces both the built-in base address and the
            // version segment.
            string gatsBaseUrl = String.IsNullOrEmpty(mGatsUrl)
                ? GATS_BASE_URL + "/" + GATS_VERSION
                : mGatsUrl;
            return gatsBaseUrl + "/" + mGameThrottleFile + "?" + unixTimestamp;
        }

        protected void OnGATSResponse(int code, string body)
        {
            // Only a 200 body is parsed and saved; on any other code the current values and the
            // saved file stay unchanged.
            if (code == 200)
            {
                ProcessJsonResponse(body);
                WriteLocalConfigFile(body);
            }
            else
            {
                mLog.Error("GATS returned error code " + code + ": " + body);
            }

            // Set even after an error code, so sampling lookups switch from 1 to the loaded values
            // or 0.
            mIsInitialized = true;

            // Handlers run after mIsInitialized is set, so they see the loaded sampling values.
            if (RefreshEventInternal != null)
            {
                RefreshEventInternal(this, null);
            }
        }

        private void ProcessJsonResponse(string body)
        {
            // Stored even when decoding fails, in which case GetFullPayload returns this text
            // while the earlier parsed values remain.
            mRawJsonBody = body;

            IDictionary jsonDict = JSON.JsonDecode(body) as IDictionary;
            if (jsonDict != null)
            {
                // Do a null check as well, better safe than sorry.
                mThrottleValues = jsonDict["Throttles"] as IDictionary;
                // The empty fallback keeps ContainsProperty and the getters from ever seeing null.
                mPropertiesValues = jsonDict["Properties"] as IDictionary ?? new Hashtable();

                // Example: Properties {"GATS.RefreshInterval": 60} sets a one-minute interval;
                // without it the current interval, 300 seconds by default, is kept.
                SetRefreshInterval(TimeSpan.FromSeconds(GetIntegerProperty(
                    "GATS.RefreshInterval",
                    (int)refreshInterval.TotalSeconds
                )));
            }
        }
    }
}
