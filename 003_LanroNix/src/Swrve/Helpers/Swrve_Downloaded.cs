/*
 * Shared contracts for the Swrve SDK: an error classification for web requests, in-app message
 * orientation and button action kinds, and the listener and service interfaces the SDK uses for
 * receipts, in-app messages, push notifications, storage, REST calls, input and carrier info.
 * Implementations plug in behind these interfaces, so the SDK can be given its own storage,
 * networking or input source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using UnityEngine;
using Swrve.REST;
using Swrve.Device;

namespace Swrve.Helpers {
	/// <summary>
	/// NoError is 0 and the others follow in order, so a default-initialized value of this enum is
	/// NoError.
	/// </summary>
	public enum WwwDeducedError {
	    NoError,            // Request completed successfully
	    NetworkError,       // Error while connecting/communication with server. No response received from the server
	    ApplicationErrorHeader,   // When content-type header does not match text/plain,application/json...
	    ApplicationErrorBody,    // Content-type was OK, but body was not valid JSON or there was other error
	};
}

namespace Swrve.Messaging
{
	public enum SwrveOrientation
	{
		Portrait,
		Landscape,
		Both
	}
}

namespace Swrve.Messaging
{
	public enum SwrveActionType
	{
		Install,
		Dismiss,
		Custom
	}
}

namespace Swrve.IAP
{
	public interface IapReceipt
	{
		string GetBase64EncodedReceipt ();
	}
}

namespace Swrve.Messaging
{
	public interface ISwrveCustomButtonListener
	{
		void OnAction (string customAction);
	}
	public interface ISwrveInstallButtonListener
	{
		/// <summary>
		/// Returns a bool, unlike the custom button listener, so the implementation reports a
		/// result back to the SDK for the store link.
		/// </summary>
		bool OnAction (string gameAppStoreUrl);
	}
	public interface ISwrveMessageAnimator
	{
		void InitMessage (SwrveMessageFormat format);
		void AnimateMessage (SwrveMessageFormat format);
		void AnimateButton (SwrveButton button);
		void AnimateButtonPressed (SwrveButton button);
		bool IsMessageDismissed (SwrveMessageFormat format);
	}
	public interface ISwrveMessageListener
	{
		void OnShow (SwrveMessageFormat format);
		void OnShowing (SwrveMessageFormat format);
		void OnDismiss (SwrveMessageFormat format);
	}

	public interface ISwrveTriggeredMessageListener
	{
		void OnMessageTriggered (SwrveMessage message);
		void DismissCurrentMessage ();
	}
}

namespace Swrve
{
	public interface ISwrvePushNotificationListener
	{
		void OnNotificationReceived (Dictionary<string, object> notificationJson);
		void OnOpenedFromPushNotification (Dictionary<string, object> notificationJson);
	}
	public interface ISwrveStorage
	{
		/// <summary>
		/// Every storage call takes an optional userId defaulting to null, so callers may leave it
		/// out.
		/// </summary>
		void Save (string tag, string data, string userId = null);
		string Load (string tag, string userId = null);
		void Remove (string tag, string userId = null);
		/// <summary>
		/// Registers a parameterless Action; SaveSecure and LoadSecure take the same arguments as
		/// Save and Load.
		/// </summary>
		void SetSecureFailedListener (Action callback);
		void SaveSecure (string tag, string data, string userId = null);
		string LoadSecure (string tag, string userId = null);
	}
}

namespace Swrve.REST {
	public interface IRESTClient {
        /// <summary>
        /// Both return IEnumerator so Unity can run them as coroutines; results arrive through the
        /// RESTResponse listener, not a return value.
        /// </summary>
        IEnumerator Get(string url, Action<RESTResponse> listener);
        IEnumerator Post(string url, byte[] encodedData, Dictionary<string, string> headers, Action<RESTResponse> listener);
    }
}

namespace Swrve.Input
{
	public interface IInputManager
	{
		bool GetMouseButtonUp (int buttonId);
		bool GetMouseButtonDown (int buttonId);
		Vector3 GetMousePosition ();
	}
}

namespace Swrve.Device {
	public interface ICarrierInfo
	{
		string GetName ();
		string GetIsoCountryCode ();
		string GetCarrierCode ();
	}
}
