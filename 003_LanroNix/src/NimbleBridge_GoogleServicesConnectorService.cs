/*
 * Wraps the Google Services native connector in NimbleCInterface. It connects with a token and
 * optional source strings, disconnects, reads state and returns parameters as a dictionary.
 * Nothing is cached in managed code, so every result comes fresh from the native library.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class NimbleBridge_GoogleServicesConnectorService : NimbleBridge_SocialConnectorBase {
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_GoogleServicesConnect(
        String gpToken,
        String registrationSource,
        String authenticationSource);
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_GoogleServicesDisconnect();
    [DllImport("NimbleCInterface")]
    private static extern int NimbleBridge_GoogleServicesGetState();
    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_GoogleServicesGetParameters();

    /// <summary>
    /// Private, so GetComponent is the only way to get an instance.
    /// </summary>
    private NimbleBridge_GoogleServicesConnectorService(){}

    public static NimbleBridge_GoogleServicesConnectorService GetComponent() {
        return new NimbleBridge_GoogleServicesConnectorService();
    }

    public void Connect(String gpToken) {
        // The short overload sends null for both source strings.
        this.Connect(gpToken, null, null);
    }
    public void Connect(String gpToken, String registrationSource, String authenticationSource) {
        // Parameter order must match the native declaration.
        NimbleBridge_GoogleServicesConnect(gpToken, registrationSource, authenticationSource);
    }

    public void Disconnect() {
        NimbleBridge_GoogleServicesDisconnect();
    }

    public NimbleBridge_SocialConnectorBase.State GetState() {
        // The native int is cast unchecked: 0 gives CONNECTED, 1 gives DISCONNECTED, and other
        // values give an unnamed State.
        return (NimbleBridge_SocialConnectorBase.State)NimbleBridge_GoogleServicesGetState();
    }

    public Dictionary<String, String> GetParameters() {
        IntPtr parameterMap = NimbleBridge_GoogleServicesGetParameters();
        // MarshalUtility turns the native map pointer into a managed dictionary.
        return MarshalUtility.ConvertPtrToDictionary(parameterMap);
    }
}
