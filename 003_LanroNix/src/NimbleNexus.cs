/*
 * Account and persona contracts for the native Nimble bridge: a persona array header with its
 * Dispose import, the persona record, a resolver for persona conflicts, and the Nexus service
 * interface. The service returns its setup result as a NimbleBridge_Error rather than throwing,
 * gives back the persona, status info and access token directly, and delivers persona lists,
 * conflicts and status changes through callbacks the caller supplies.
 */
using System;
using System.Runtime.InteropServices;
using AntFarm;

/*********** Structs and callbacks ***********/

[StructLayout (LayoutKind.Sequential)]
internal struct NimbleBridge_NexusPersonaArray
{
    public int Size;
    public IntPtr Personas;

    /// <summary>
    /// Binds to the named export in NimbleCInterface and takes the header by value, so Size and
    /// Personas must keep their sequential order.
    /// </summary>
    [DllImport("NimbleCInterface", EntryPoint = "NimbleBridge_NexusPersonaArray_Dispose")]
    internal static extern void NimbleBridge_NexusPersonaArray_Dispose(NimbleBridge_NexusPersonaArray personas);

}
public struct NimbleBridge_NexusPersona
{
    public String personaId;
    public String pidId;
    public String name;
    public String displayName;
    public String namespaceName;
    public bool isVisible;
    public String status;
    public String statusReasonCode;
    public String privacyLevel;
    /// <summary>
    /// dateCreated and lastAuthenticated are stored as strings, so comparing them as times needs
    /// parsing first.
    /// </summary>
    public String dateCreated;
    public String lastAuthenticated;

}

/// <summary>
/// ResolveConflict takes a single persona id, named activePersonaId, while GetConflictedPersonaIds
/// returns the whole set of ids in conflict.
/// </summary>
public interface PersonaConflictResolver
{
    void ResolveConflict(string activePersonaId);

    bool IsInvalid { get; }

    string[] GetConflictedPersonaIds();
}

public interface NimbleNexus
{
	//* Initializes the Nexus service. Must be called before any other call into any Nexus member functions.
    NimbleBridge_Error Initialize(string anonymousSecretKey,NimbleBridge_NexusService.PersonaConflictCallback callback);
    
    /*
    * @brief Requests all the personas that belong to this Pid.
    *
    * @param callback A lamda or function pointer that implements the FetchPersonasCallback interface and will be called once the request is fulfiled.
    */
    void RequestPersona(NimbleBridge_NexusService.PersonaCallback callback);

    /// <returns>
    /// The details of the active Persona returned as a NexusPersona object.
    /// </returns>
    NimbleBridge_NexusPersona GetPersona();

    /// <summary>
    /// Determines whether or not an error is present.
    /// </summary>
    /// <returns>
    /// <c>true</c> if this instance is error the specified error; otherwise, <c>false</c>.
    /// </returns>
    /// <param name='error'>
    /// An NimbleBridge_Error object
    /// </param>
    bool IsError(NimbleBridge_Error error);

    /*
     * @brief Returns the info gathered from the current background connection checks
     */ 
    NimbleBridge_NexusService.StatusInfo GetStatusInfo();
    
    /// <summary>
    /// Returns the token directly as a string with no callback, unlike RequestPersona.
    /// </summary>
    string GetAccessToken();
    /*
	 * @brief Adds a StatusUpdateListener which can supply a StatusUpdateCallback that will be called when the GPService connection status changes.
	 *
	 * @param A StatusUpdateCallback, provided as a lamda or a function pointer, which will be called when the connection status for GP services changed.
	 * @returns A StatusUpdateListener removal identifier that will be returned to the user and should be used if they no longer wish to listen for this event.
	 */ 
	NimbleBridge_NexusService.StatusUpdateListener AddStatusUpdateListener(NimbleBridge_NexusService.StatusUpdateCallback callback);
}
