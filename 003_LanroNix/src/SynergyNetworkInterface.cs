/*
 * Callback and data shapes for the native network bridge: two connection callbacks that each
 * receive an opaque handle, a byte-buffer struct, a key and value map struct, and a callback
 * interface keyed by a native id.
 */
using System;
using AOT;

/**
* @brief Connection Callback function. Will be called when the NetworkConnection attempt has succeeded, failed, or timed out.
*        This callback handles connection updates with respect to other arbitrary matches managed by SynergyNetwork.
*
* @param handle An opaque network connection handle for this match. The user can perform various operations on this match via the NetworkConnection object.
*/
public delegate void NetworkConnectionCallback(NimbleBridge_NetworkConnectionHandle handle);

/**
* @brief Synergy Connection Callback function. Will be called when the SynergyNetworkConnection attempt has succeeded, failed, or timed out.
*        This callback handles connection updates with respect to other arbitrary matches managed by SynergyNetwork.
*
* @param handle An opaque network connection handle for this match. The user can perform various operations on this match via the SynergyNetworkConnection object.
*/
public delegate void SynergyNetworkConnectionCallback(NimbleBridge_SynergyNetworkConnectionHandle handle);

/// <summary>
/// bytes points into unmanaged memory; with no StructLayout given, a C# struct still defaults to
/// sequential layout, so length precedes bytes.
/// </summary>
internal struct NimbleBridge_Data
{
	public int length;
	public IntPtr bytes;
}

/// <summary>
/// keys and values are separate pointers that share the one length.
/// </summary>
internal struct NimbleBridge_Map
{
	public int length;
	public IntPtr keys;
	public IntPtr values;
}

internal interface NimbleBridge_Callback
{
	void Callback (IntPtr id);
}
