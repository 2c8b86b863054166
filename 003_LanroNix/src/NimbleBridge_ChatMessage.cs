/*
 * Wraps a native chat message. The public constructor asks the native library to create a message
 * from text and hands the returned handle to the base class. The getter and setter pass this
 * wrapper back to the native library to read or change that text.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_ChatMessage : NimbleBridge_MessagingMessage
{
	[DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_ChatMessage_getText")]
	private static extern string NimbleBridge_ChatMessage_getText (NimbleBridge_MessagingMessage wrapper);

	[DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_ChatMessage_setText")]
	private static extern void NimbleBridge_ChatMessage_setText (NimbleBridge_MessagingMessage wrapper, string text);

	/// <summary>
	/// Returns the raw handle that the public constructor forwards to the base class.
	/// </summary>
	[DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_ChatMessage_ChatMessage")]
	private static extern IntPtr NimbleBridge_ChatMessage_ChatMessage (string text);

	/// <summary>
	/// Initializes a new instance of the <see cref="NimbleBridge_ChatMessage"/> class.
    /// </summary>
    public NimbleBridge_ChatMessage(string text)
		: base( NimbleBridge_ChatMessage_ChatMessage( text ) )
	{}

	// Special constructor only for MarshalUtility
	internal NimbleBridge_ChatMessage(IntPtr handle)
		: base( handle )
	{}

	public string GetText()
	{
		return NimbleBridge_ChatMessage_getText( this );
	}
	
	public void SetText( string text )
	{
		NimbleBridge_ChatMessage_setText( this, text );
	}
}
