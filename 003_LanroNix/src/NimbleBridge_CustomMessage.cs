/*
 * Wraps a native custom message addressed to one recipient, with a type label and a payload
 * string. The public constructor has the native library build the message and passes its handle to
 * the base class. The three getters each call the native library with this wrapper, so values are
 * read from the native message every time rather than kept here. No setters exist, so the fields
 * are fixed once the message is created.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_CustomMessage : NimbleBridge_MessagingMessage
{
    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_CustomMessage_getRecipientUserId")]
    static extern string NimbleBridge_CustomMessage_getRecipientUserId (NimbleBridge_MessagingMessage wrapper);

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_CustomMessage_getCustomType")]
    static extern string NimbleBridge_CustomMessage_getCustomType (NimbleBridge_MessagingMessage wrapper);

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_CustomMessage_getPayload")]
    static extern string NimbleBridge_CustomMessage_getPayload (NimbleBridge_MessagingMessage wrapper);

    /// <summary>
    /// Argument order is recipient, type, then payload; swapping two strings still compiles but
    /// mislabels the fields.
    /// </summary>
    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_CustomMessage_CustomMessage")]
    static extern System.IntPtr NimbleBridge_CustomMessage_CustomMessage (string recipientUserId, string customType, string payload);

    /// <summary>
    /// Initializes a new instance of the <see cref="NimbleBridge_CustomMessage"/> class.
    /// </summary>
    public NimbleBridge_CustomMessage(string recipientUserId, string customType, string payload)
    : base( NimbleBridge_CustomMessage_CustomMessage( recipientUserId, customType, payload ) )
    { }

	// Special constructor only for MarshalUtility
	internal NimbleBridge_CustomMessage(IntPtr handle)
		: base( handle )
	{}

	public string GetRecipientUserId()
	{
		return NimbleBridge_CustomMessage_getRecipientUserId( this );
	}
	
	public string GetCustomType()
	{
		return NimbleBridge_CustomMessage_getCustomType( this );
	}

	public string GetPayload()
	{
		return NimbleBridge_CustomMessage_getPayload( this );
	}
}
