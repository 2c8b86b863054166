/*
 * Adapter that exposes a Nimble persona conflict resolver through PersonaConflictResolver,
 * forwarding each member to the wrapped instance.
 */
using System;

public class PersonaConflictResolverWrapper : PersonaConflictResolver
{
    private readonly NimbleBridge_NexusPersonaConflictResolver WrappedResolver;
    
    public PersonaConflictResolverWrapper(NimbleBridge_NexusPersonaConflictResolver resolver)
    {
        // Rejecting null here lets every member use WrappedResolver without checks.
        if (resolver == null)
        {
            throw new ArgumentNullException("resolver");
        }
        
        WrappedResolver = resolver;
    }
    
    public void ResolveConflict(string activePersonaId)
    {
        WrappedResolver.ResolveConflict(activePersonaId);
    }
    
    public bool IsInvalid
    {
        get { return WrappedResolver.IsInvalid; }
    }
    
    public string[] GetConflictedPersonaIds()
    {
        return WrappedResolver.GetConflictedPersonaIds();
    }

   
    
}
