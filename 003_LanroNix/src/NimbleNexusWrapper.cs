/// <summary>
/// Thin adapter that fetches the NimbleBridge_NexusService component once in its constructor and
/// passes each call to it unchanged, returning the service's results and handing callbacks straight
/// through. GetPersonaByDisplayName maps to the service's RequestPersonaForDisplayName.
/// </summary>
public class NimbleNexusWrapper : NimbleNexus
{
    private readonly NimbleBridge_NexusService WrappedNexusService;
    
    public NimbleNexusWrapper()
    {
        WrappedNexusService = NimbleBridge_NexusService.GetComponent();
    }
    
    public NimbleBridge_Error Initialize(string anonymousSecretKey,
                                         NimbleBridge_NexusService.PersonaConflictCallback callback)
    {
        return WrappedNexusService.Initialize(anonymousSecretKey, callback);
    }

    public void RequestPersona(NimbleBridge_NexusService.PersonaCallback callback)
    {
        WrappedNexusService.RequestPersona(callback);
    }
    
    public NimbleBridge_NexusPersona GetPersona()
    {
        return WrappedNexusService.GetPersona();
    }
    
    public void SetDisplayName(string displayName, NimbleBridge_NexusService.DisplayNameCallback callback)
    {
        WrappedNexusService.SetDisplayName(displayName, callback);
    }

    public void GetPersonaByDisplayName(string displayName, NimbleBridge_NexusService.PersonaListCallback callback)
    {
        WrappedNexusService.RequestPersonaForDisplayName(displayName, callback);
    }

    /// <summary>
    /// An error object whose IsNull() is true means success, so this returns true only for a real
    /// error.
    /// </summary>
    public bool IsError(NimbleBridge_Error error)
    {
        return !error.IsNull();
    }
    
    /// <summary>
    /// Queried anew on every call with nothing cached here, which is why AntFarmWrapper sees
    /// current status before each operation.
    /// </summary>
    public NimbleBridge_NexusService.StatusInfo GetStatusInfo()
    {
        return WrappedNexusService.GetStatusInfo();
    }
    
    public string GetAccessToken()
    {
        return WrappedNexusService.GetAccessToken();
    }
    
    public NimbleBridge_NexusService.StatusUpdateListener AddStatusUpdateListener(
                                                                          NimbleBridge_NexusService.StatusUpdateCallback callback)
    {
        return WrappedNexusService.AddStatusUpdateListener(callback);
    }
}
