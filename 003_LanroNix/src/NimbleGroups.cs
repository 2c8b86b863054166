/*
 * Managed mirrors of group data for the native Nimble bridge: create parameters, join options,
 * search requests, join outcomes, full group details and per-role permissions. The join options
 * pin each flag to a single byte for marshalling. The two array structs are raw headers that pair
 * an element count with an unmanaged pointer to the elements, while the details struct holds its
 * roles and attributes as managed values.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using AntFarm;

/*********** Structs and callbacks ***********/

public struct NimbleBridge_GroupCreateParams
{
    /// <summary>
    /// None of the create fields carries a marshalling attribute; Attributes holds free-form string
    /// pairs beside the fixed name, short name, type and password.
    /// </summary>
    public String name;
    public String shortName;
    public String groupType;
    public String password;
    public Dictionary<string, string> Attributes;
}
public struct NimbleBridge_GroupJoinOptions
{
	/// <summary>
	/// Each flag is marshalled as a one-byte unsigned value (UnmanagedType.U1), so native code
	/// reads these four fields as single bytes and not as the default four-byte BOOL used for bool
	/// fields in structs.
	/// </summary>
	[MarshalAs (UnmanagedType.U1)]
    public bool isFreeJoin;
	[MarshalAs (UnmanagedType.U1)]
    public bool canInviteToJoin;
	[MarshalAs (UnmanagedType.U1)]
    public bool isPasswordProtected;
	[MarshalAs (UnmanagedType.U1)]
    public bool canUserRequestMembership;
}

public struct NimbleBridge_GroupSearchRequest
{
    public SearchMode mode;
    public String typeId;
    public String partialName;

    /// <summary>
    /// SHOW_ALL is 0 and the others follow by declaration order, so FREE_TO_JOIN_ONLY is 1 and
    /// INTERACTABLE is 2.
    /// </summary>
    public enum SearchMode
    {
        SHOW_ALL = 0,
        FREE_TO_JOIN_ONLY,
        INTERACTABLE
    };
}

/// <summary>
/// Same names and numbers as the nested SearchMode in NimbleBridge_GroupSearchRequest, so a cast by
/// number between the two keeps the same member.
/// </summary>
internal enum SearchMode
{
    SHOW_ALL = 0,
    FREE_TO_JOIN_ONLY,
    INTERACTABLE
}

/// <summary>
/// Numbered by declaration order: JOINED 0, PENDING_APPROVAL 1, ERROR 2.
/// </summary>
public enum NimbleBridge_JoinResult
{
    JOINED = 0,
    PENDING_APPROVAL,
    ERROR
}

public struct NimbleBridge_GroupsGroupDetails
{
    public long creator;
    public long dateCreated;
    public long size;
    public long lastAccessDate;
    public String groupTypeId;
    public Dictionary<String, String> attributes;
    public NimbleBridge_GroupsGroupRole[] roles;
    public bool hasOverridenJoinOptions;
    public bool isFreeJoin;
    public bool canInviteToJoin;
    public bool isPasswordProtected;
    public bool canUserRequestMembership;
    public String shortName;
    public String hashedPassword;
    /**
    * There is an InviteURLKey for each group. The friend receiving the messages
    * can use this key in combination with a base URL to fetch a PNG. The image
    * needs to be downloaded before being used.
    *
    * The PNG will contain a QRCode with a URL to AntFarm. If the user has the
    * game installed they will be launched into it with the join request
    * details.
    *
    * Will be populated as an empty string if group details are not accessible
    */
    public String inviteURLKey;
    /**
    * Used to store the password given in a createGroup or
    * modifyJoinOptionsForGroup call
    *
    * Will be populated as an empty string if group details are not accessible
    */
    public String password;
}

public struct NimbleBridge_GroupsGroupRole
{
    /**
    * (Optional) Maximum role to which a user can be banned, by a user with this role.
    */
    public String maxICanBan;
    /**
    * (Optional) Maximum role to which a user can be kicked, by a user with this role.
    */
    public String maxICanKick;
    /**
    * (Optional) Maximum role to which a user can be promoted, by a user with this role.
    */
    public String maxICanPromote;
    /**
    * (Optional) Maximum role to which a user can be demoted, by a user with this role.
    */
    public String maxICanDemote;
    /**
    * The name of this role.
    */
    public String name;
    /**
    * (Optional) Activities that are allowed for this role.
    */
    public String[] activities;
    /**
    * Whether this role is obsolete.
    */
    public bool obsoleted;
}

/// <summary>
/// size is the element count and roles an unmanaged pointer to the first element, unlike the
/// managed roles array in the group details.
/// </summary>
public struct NimbleBridge_GroupsGroupRoleArray
{
    public int size;
    public IntPtr roles;
}

/// <summary>
/// Sequential layout keeps size before users in memory as declared; with no access modifier the
/// struct is internal to the assembly.
/// </summary>
[StructLayout (LayoutKind.Sequential)]
struct NimbleBridge_GroupsGroupUserArray
{
    public int size;
    public IntPtr users;
}
