/*
 * Owns a native inbox cursor through a safe handle, so the native dispose call runs once when the
 * cursor is disposed or finalized. The native library is also called to clone the cursor and to
 * read its value.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_InboxCursor : SafeHandle
{
	[DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_MessagingInboxCursor_Dispose")]
	private static extern void NimbleBridge_MessagingInboxCursor_Dispose (System.IntPtr wrapper);

	[DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_MessagingInboxCursor_clone")]
	private static extern NimbleBridge_InboxCursor NimbleBridge_MessagingInboxCursor_clone (NimbleBridge_InboxCursor wrapper);

	[DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_MessagingInboxCursor_getValue")]
	private static extern string NimbleBridge_MessagingInboxCursor_getValue (NimbleBridge_InboxCursor wrapper);

	/// <summary>
	/// Starts with a zero handle and owns it, then stores the given pointer; a zero pointer leaves
	/// the cursor invalid, and nothing is released.
	/// </summary>
	public NimbleBridge_InboxCursor (IntPtr handle)
		: base(IntPtr.Zero, true)
	{
		base.SetHandle(handle);
	}

	private NimbleBridge_InboxCursor () : base(IntPtr.Zero, true)
	{
	}

	public override bool IsInvalid
	{
		get { return base.IsClosed || this.handle == IntPtr.Zero; }
	}

	protected override bool ReleaseHandle()
	{
		NimbleBridge_MessagingInboxCursor_Dispose( handle );
		return true;
	}

	public NimbleBridge_InboxCursor Clone()
	{
		return NimbleBridge_MessagingInboxCursor_clone( this );
	}

	public string GetValue()
	{
		return NimbleBridge_MessagingInboxCursor_getValue( this );
	}
}
