/*
 * Reads a detailed group's properties from the native library and copies them into a managed
 * NimbleBridge_GroupsGroupDetails. GetDetails calls a native export that returns a
 * NimbleBridge_GroupsGroupDetailsImpl struct by value. ToGroupDetails then converts that struct's
 * attributes pointer into a dictionary and its role array into managed roles, before copying the
 * numeric, flag and string fields across.
 */
using System.Runtime.InteropServices;
using System;

/// <summary>
/// Sequential layout means the field order here must match the native struct exactly; adding,
/// removing or reordering a field shifts every later offset.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct NimbleBridge_GroupsGroupDetailsImpl
{
	public Int64 creator;
	public Int64 dateCreated;
	public Int64 size;
	public Int64 lastAccessDate;
	public string groupTypeId;
	public IntPtr attributes;
	public NimbleBridge_GroupsGroupRoleArray rolesArray;

	/// <summary>
	/// Each flag is marshalled as a single byte instead of the default four-byte boolean.
	/// </summary>
	[MarshalAs(UnmanagedType.U1)]
	public bool hasOverriddenJoinOptions;
	[MarshalAs(UnmanagedType.U1)]
	public bool isFreeJoin;
	[MarshalAs(UnmanagedType.U1)]
	public bool canInviteToJoin;
	[MarshalAs(UnmanagedType.U1)]
	public bool isPasswordProtected;
	[MarshalAs(UnmanagedType.U1)]
	public bool canUserRequestMembership;

	public string shortName;
	public string hashedPassword;
	public string inviteURLKey;
	public string password;

	public NimbleBridge_GroupsGroupDetails ToGroupDetails ()
	{
		NimbleBridge_GroupsGroupDetails details;

		details = new NimbleBridge_GroupsGroupDetails ();

		details.creator = creator;
		details.dateCreated = dateCreated;
		details.size = size;
		details.lastAccessDate = lastAccessDate;
		details.groupTypeId = groupTypeId;

		details.attributes = MarshalUtility.ConvertPtrToDictionary(attributes);

		// The native size and pointer drive the conversion; the output array is sized from
		// rolesArray.size and filled in order, so with size 3 the converted roles land at indices
		// 0, 1 and 2.
		NimbleBridge_GroupsGroupRoleImpl[] roles = MarshalUtility.ConvertPtrToArray<NimbleBridge_GroupsGroupRoleImpl>(rolesArray.size, rolesArray.roles);
		details.roles = new NimbleBridge_GroupsGroupRole[rolesArray.size];
		int index = 0;
		foreach(NimbleBridge_GroupsGroupRoleImpl role in roles) {
			details.roles[index] = role.ToRole();
			index = index + 1;
		}

		details.hasOverridenJoinOptions = hasOverriddenJoinOptions;
		details.isFreeJoin = isFreeJoin;
		details.canInviteToJoin = canInviteToJoin;
		details.isPasswordProtected = isPasswordProtected;
		details.canUserRequestMembership = canUserRequestMembership;

		details.shortName = shortName;
		details.hashedPassword = hashedPassword;
		details.inviteURLKey = inviteURLKey;
		details.password = password;

		return details;
	}
}

public class NimbleBridge_GroupsDetailedGroup : NimbleBridge_GroupsGroup {
	
	[DllImport ("NimbleCInterface")]
	static extern NimbleBridge_GroupsGroupDetailsImpl NimbleBridge_DetailedGroup_getDetails(NimbleBridge_GroupsDetailedGroup wrapper);

	internal NimbleBridge_GroupsDetailedGroup(System.IntPtr handle) : base(handle) { }
	
	public NimbleBridge_GroupsGroupDetails GetDetails()
	{
		// The wrapper instance is passed as the export's argument, and the returned struct is
		// converted at once into the managed details object.
		return NimbleBridge_DetailedGroup_getDetails(this).ToGroupDetails();
	}
}
