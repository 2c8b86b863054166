/*
 * Exposes a native plugin's friend-list queries and friend actions to managed code through
 * asynchronous callbacks. Each public method wraps the caller's delegate in a converter object and
 * registers it with NimbleBridge_CallbackHelper to get a handle. It then passes that handle to a
 * native export. When the converter's Callback later receives an id, it reads the result fields
 * through a matching native getData export and invokes the delegate. Three converters cover the
 * three result shapes: paged user lists, a friendship flag, and an error-only outcome. Instances
 * hold no state, so any instance from GetComponent behaves the same.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_FriendsService {
	/// <summary>
	/// Invoked with the page's start index, the entry count, the overall total, the converted user
	/// array and an error wrapper, in that parameter order.
	/// </summary>
	public delegate void UserListCallback(int startIndex, int count, int totalCount, NimbleBridge_FriendsUser[] users, NimbleBridge_Error error);
	public delegate void CheckFriendshipCallback(bool isFriend, NimbleBridge_Error error);
	public delegate void GenericCallback(NimbleBridge_Error error);

	/// <summary>
	/// Turns a native user-list result into a managed array and forwards it with the paging
	/// numbers; all four list fetches share this converter.
	/// </summary>
	private class UserListCallbackConverter : NimbleBridge_Callback {
		[DllImport("NimblePlugin")]
		private static extern void NimbleUnity_FriendsUserListCallback_getData(IntPtr callback, out int startIndex, out int count, out int totalCount, out IntPtr users, out IntPtr error);
		
		public UserListCallbackConverter(UserListCallback callback) {
			m_callback = callback;
		}

		public void Callback(IntPtr id) {
			// With a null delegate nothing is read from native memory and the result is dropped,
			// even though the request was still sent to native code.
			if (m_callback != null) {
				int startIndex, count, totalCount;
				IntPtr users = IntPtr.Zero, error;
				
				// All five values are filled by native code for this result id; the error pointer
				// is wrapped without any check, so the delegate always receives an error object
				// and must inspect it itself.
				NimbleUnity_FriendsUserListCallback_getData(id, out startIndex, out count, out totalCount, out users, out error);

				// MarshalUtility converts the native user array, and the lambda wraps each element
				// pointer in a NimbleBridge_FriendsUser.
				NimbleBridge_FriendsUser[] friendsArray = MarshalUtility.ConvertPtrToArray<NimbleBridge_FriendsUser>(users,
				(userPtr) => {
					return new NimbleBridge_FriendsUser(userPtr);
				});

				m_callback(startIndex, count, totalCount, friendsArray, new NimbleBridge_Error(error));
			}
		}

		private UserListCallback m_callback;
	}

	/// <summary>
	/// Reads a single boolean friendship result plus an error for CheckFriendship.
	/// </summary>
	private class CheckFriendshipCallbackConverter : NimbleBridge_Callback {
		[DllImport("NimblePlugin")]
		private static extern void NimbleUnity_FriendsCheckFriendshipCallback_getData(IntPtr callback, out bool isFriend, out IntPtr error);
		public CheckFriendshipCallbackConverter(CheckFriendshipCallback callback) {
			m_callback = callback;
		}

		public void Callback(IntPtr id) {
			// As with the list converter, a null delegate means the native result is never read.
			if (m_callback != null) {
				bool result;
				IntPtr error;

				NimbleUnity_FriendsCheckFriendshipCallback_getData(id, out result, out error);

				m_callback(result, new NimbleBridge_Error(error));
			}
		}

		private CheckFriendshipCallback m_callback;
	}

	/// <summary>
	/// Used by every action that reports only an error object: sending, cancelling, accepting and
	/// declining invitations, deleting friends, and blocking or unblocking users.
	/// </summary>
	private class GenericCallbackConverter : NimbleBridge_Callback {
		[DllImport("NimblePlugin")]
		private static extern void NimbleUnity_FriendsGenericCallback_getData(IntPtr callback, out IntPtr error);
		public GenericCallbackConverter(GenericCallback callback) {
			m_callback = callback;
		}

		public void Callback(IntPtr id) {
			if (m_callback != null) {
				IntPtr error;

				NimbleUnity_FriendsGenericCallback_getData(id, out error);

				m_callback(new NimbleBridge_Error(error));
			}
		}

		private GenericCallback m_callback;
	}

	/// <summary>
	/// Each native entry point takes the registered callback handle as its last argument; the
	/// userId-taking ones receive the string through default P/Invoke string marshalling.
	/// </summary>
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_fetchFriendList(int startIndex, int count, bool withDisplayNames, IntPtr callback);
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_fetchInboundInvitations(int startIndex, int count, bool withDisplayNames, IntPtr callback);
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_fetchOutboundInvitations(int startIndex, int count, bool withDisplayNames, IntPtr callback);
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_fetchBlockedUserList(int startIndex, int count, bool withDisplayNames, IntPtr callback);
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_checkFriendship(string userId, IntPtr callback);
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_sendInvitation(string userId, IntPtr callback);
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_cancelOutboundInvitation(string userId, IntPtr callback);
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_deleteFriend(string userId, IntPtr callback);
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_acceptInvitation(string userId, IntPtr callback);
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_declineInvitation(string userId, IntPtr callback);
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_blockUser(string userId, IntPtr callback);
	[DllImport("NimblePlugin")]
	private static extern void NimbleUnity_FriendsService_unblockUser(string userId, IntPtr callback);

	/// <summary>
	/// Private, so instances come only from GetComponent.
	/// </summary>
	private NimbleBridge_FriendsService()
	{
	}

	/// <summary>
	/// Creating the converter and registering it must come before the native call, because the
	/// handle returned by AddCallback is what native code is given for routing the result back;
	/// every request method below repeats these three steps.
	/// </summary>
	public void FetchFriendList(int startIndex, int count, bool withDisplayNames, UserListCallback callback) {
		UserListCallbackConverter converter = new UserListCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_fetchFriendList(startIndex, count, withDisplayNames, callbackId);
	}

	public void FetchInboundInvitations(int startIndex, int count, bool withDisplayNames, UserListCallback callback) {
		UserListCallbackConverter converter = new UserListCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_fetchInboundInvitations(startIndex, count, withDisplayNames, callbackId);
	}

	public void FetchOutboundInvitations(int startIndex, int count, bool withDisplayNames, UserListCallback callback) {
		UserListCallbackConverter converter = new UserListCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_fetchOutboundInvitations(startIndex, count, withDisplayNames, callbackId);
	}

	public void FetchBlockedUserList(int startIndex, int count, bool withDisplayNames, UserListCallback callback) {
		UserListCallbackConverter converter = new UserListCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_fetchBlockedUserList(startIndex, count, withDisplayNames, callbackId);
	}

	/// <summary>
	/// The answer arrives through the delegate as a bool plus an error, since the native export
	/// returns nothing.
	/// </summary>
	public void CheckFriendship(string userId, CheckFriendshipCallback callback) {
		CheckFriendshipCallbackConverter converter = new CheckFriendshipCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_checkFriendship(userId, callbackId);
	}

	/// <summary>
	/// userId is forwarded as-is; no null or empty check happens here.
	/// </summary>
	public void SendInvitation(string userId, GenericCallback callback) {
		GenericCallbackConverter converter = new GenericCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_sendInvitation(userId, callbackId);
	}

	public void CancelOutboundInvitation(string userId, GenericCallback callback) {
		GenericCallbackConverter converter = new GenericCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_cancelOutboundInvitation(userId, callbackId);
	}

	public void DeleteFriend(string userId, GenericCallback callback) {
		GenericCallbackConverter converter = new GenericCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_deleteFriend(userId, callbackId);
	}

	public void AcceptInvitation(string userId, GenericCallback callback) {
		GenericCallbackConverter converter = new GenericCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_acceptInvitation(userId, callbackId);
	}

	public void DeclineInvitation(string userId, GenericCallback callback) {
		GenericCallbackConverter converter = new GenericCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_declineInvitation(userId, callbackId);
	}
	public void BlockUser(string userId, GenericCallback callback) {
		GenericCallbackConverter converter = new GenericCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_blockUser(userId, callbackId);
	}

	public void UnblockUser(string userId, GenericCallback callback) {
		GenericCallbackConverter converter = new GenericCallbackConverter(callback);
		IntPtr callbackId = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
		NimbleUnity_FriendsService_unblockUser(userId, callbackId);
	}

	/// <summary>
	/// Returns a fresh instance on every call; the class has no fields, so separate instances are
	/// interchangeable.
	/// </summary>
	public static NimbleBridge_FriendsService GetComponent() {
		return new NimbleBridge_FriendsService();
	}
}
