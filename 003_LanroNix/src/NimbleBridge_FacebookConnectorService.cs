/*
 * Forwards Facebook connect, disconnect, state and parameter calls to the NimbleCInterface native
 * library. The class holds no fields, so any connection state lives on the native side. A caller
 * connects with a token, then checks GetState or reads GetParameters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class NimbleBridge_FacebookConnectorService : NimbleBridge_SocialConnectorBase {
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_FacebookConnect(
        String fbToken,
        String registrationSource,
        String authenticationSource);
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_FacebookDisconnect();
    [DllImport("NimbleCInterface")]
    private static extern int NimbleBridge_FacebookGetState();
    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_FacebookGetParameters();

    /// <summary>
    /// Private, so instances come only from GetComponent.
    /// </summary>
    private NimbleBridge_FacebookConnectorService(){}

    /// <summary>
    /// Returns a new wrapper on each call; since none holds state, any instance behaves the same.
    /// </summary>
    public static NimbleBridge_FacebookConnectorService GetComponent() {
        return new NimbleBridge_FacebookConnectorService();
    }

    public void Connect(String fbToken) {
        // Both source arguments go to native code as null.
        this.Connect(fbToken, null, null);
    }

    public void Connect(String fbToken, String registrationSource, String authenticationSource) {
        NimbleBridge_FacebookConnect(fbToken, registrationSource, authenticationSource);
    }

    public void Disconnect() {
        NimbleBridge_FacebookDisconnect();
    }

    public NimbleBridge_SocialConnectorBase.State GetState() {
        // The native int is cast directly: 0 becomes CONNECTED and 1 becomes DISCONNECTED, while
        // any other value is cast without error to an unnamed State.
        return (NimbleBridge_SocialConnectorBase.State)NimbleBridge_FacebookGetState();
    }

    public Dictionary<String, String> GetParameters() {
        IntPtr parameterMap = NimbleBridge_FacebookGetParameters();
        // The native pointer is handed straight to MarshalUtility for conversion.
        return MarshalUtility.ConvertPtrToDictionary(parameterMap);
    }
}
