/*
 * Looks up friends lists in the native library by sign-in provider, using the provider ID
 * constants defined here. The public method guards against a null ID and otherwise forwards to a
 * NimbleCInterface extern, whose return value is marshaled directly into a
 * NimbleBridge_FriendsList.
 */
using System.Runtime.InteropServices;

/// <summary>
/// * A mediator that mirrors the engine's Friends object. Refer to the class Friends.h
/// * in the engine directory for full documentation.
/// </summary>
public class NimbleBridge_Friends
{
	/// <summary>
	/// Notification for friends list updates
	/// </summary>
	public const string NOTIFICATION_FRIENDS_UPDATE = "nimble.notification.friends.update";
	/// <summary>
	/// Facebook Authenticator ID
	/// </summary>
	public const string FACEBOOK_ID = "facebook";
	/// <summary>
	/// Origin Authenticator ID
	/// </summary>
	public const string ORIGIN_ID = "origin";
	/// <summary>
	/// Google Play Authenticator ID
	/// </summary>
	public const string GOOGLEPLUS_ID = "googleplus";

	/// <summary>
	/// * Gets the latest friends list for given authenticator ID
	/// * @param authenticatorId The authenticator ID.  You can pass in string constants like NimbleBridge_Friends.FACEBOOK_ID, NimbleBridge_Friends.GOOGLEPLUS_ID, etc.
	/// * @param playedCurrentGameOnly whether or not to give the list of friends who've only played the current game.
	/// * @Return a FriendsList for given authenticator ID
	/// </summary>
	[DllImport("NimbleCInterface")]
	private static extern NimbleBridge_FriendsList NimbleBridge_Friends_getFriendsList(string authenticatorId, bool playedCurrentGameOnly);

	/// <summary>
	/// Private so instances come only from GetComponent, and the class has no fields.
	/// </summary>
	private NimbleBridge_Friends()
	{}
	
	/// <summary>
	/// * Gets an instance of the Friends object.
	/// * Note: this is the same as calling NimbleBridge.getComponents().friends()
	/// * @return an instance of the Friends object.
	/// </summary>
	public static NimbleBridge_Friends GetComponent()
    {
        // Each call makes a new stateless wrapper over the same native friends data.
        return new NimbleBridge_Friends();
    }

	/// <summary>
	/// * Gets the latest friends list for given authenticator ID
	/// * @return a FriendsList for given authenticator ID
	/// </summary>
	public NimbleBridge_FriendsList GetFriendsList(string authenticatorId, bool playedCurrentGameOnly)
	{
		// A null authenticator ID returns null without calling native code, while any other
		// string, including one that matches none of the constants, is passed through as is.
		if (authenticatorId == null)
			return null;
		else
			return NimbleBridge_Friends_getFriendsList(authenticatorId, playedCurrentGameOnly);
    }
}
