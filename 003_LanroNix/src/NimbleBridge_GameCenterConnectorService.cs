/*
 * Connects to Game Center by passing five credential strings plus two optional source strings to
 * the NimbleCInterface native library, and exposes disconnect, state and parameter queries. Each
 * method is a direct native call with no fields kept, so connection state exists only in the
 * native layer. Separate GetComponent instances are interchangeable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class NimbleBridge_GameCenterConnectorService : NimbleBridge_SocialConnectorBase {
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_GameCenterConnect(
        string gcPid,
        string salt,
        string signature,
        string timestamp,
        string publicKeyUrl,
        String registrationSource,
        String authenticationSource);
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_GameCenterDisconnect();
    [DllImport("NimbleCInterface")]
    private static extern int NimbleBridge_GameCenterGetState();
    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_GameCenterGetParameters();

    /// <summary>
    /// Private, so creation goes through GetComponent.
    /// </summary>
    private NimbleBridge_GameCenterConnectorService(){}

    public static NimbleBridge_GameCenterConnectorService GetComponent() {
        return new NimbleBridge_GameCenterConnectorService();
    }

    public void Connect(string gcPid, string salt, string signature, string timestamp, string publicKeyUrl) {
        // Same as the full overload, with registrationSource and authenticationSource sent to
        // native code as null.
        this.Connect(gcPid, salt, signature, timestamp, publicKeyUrl, null, null);
    }
    public void Connect(string gcPid, string salt, string signature, string timestamp, string publicKeyUrl, String registrationSource, String authenticationSource) {
        // Argument order must match the native signature exactly, because the strings are
        // marshalled by position.
        NimbleBridge_GameCenterConnect(gcPid, salt, signature, timestamp, publicKeyUrl, registrationSource, authenticationSource);
    }

    public void Disconnect() {
        NimbleBridge_GameCenterDisconnect();
    }

    public NimbleBridge_SocialConnectorBase.State GetState() {
        // The cast does no range check, so 0 gives CONNECTED, 1 gives DISCONNECTED, and any other
        // native value gives an unnamed State.
        return (NimbleBridge_SocialConnectorBase.State)NimbleBridge_GameCenterGetState();
    }

    public Dictionary<String, String> GetParameters() {
        IntPtr parameterMap = NimbleBridge_GameCenterGetParameters();
        return MarshalUtility.ConvertPtrToDictionary(parameterMap);
    }
}
