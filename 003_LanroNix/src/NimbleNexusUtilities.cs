/*
 * Static helpers that turn Nimble bridge objects into multi-line text for logs and debug panels.
 * Each one starts a StringBuilder with a header line and appends one " name: value" entry per
 * field through AppendFormat. AppendFormat formats each value with its ToString, so booleans print
 * as True or False. AntFarmWrapper uses FriendsUserToString to list each user in its friend and
 * invitation fetch callbacks.
 */
using System.Text;

public static class NimbleNexusUtilities
{
    /// <summary>
    /// Lists eleven persona fields in a fixed order, each ending with a newline.
    /// </summary>
    public static string PersonaToString(NimbleBridge_NexusPersona persona)
    {
        return new StringBuilder("Persona:\n")
            .AppendFormat(" {0}: {1}\n", "personaId", persona.personaId)
            .AppendFormat(" {0}: {1}\n", "dateCreated", persona.dateCreated)
            .AppendFormat(" {0}: {1}\n", "displayName", persona.displayName)
            .AppendFormat(" {0}: {1}\n", "isVisible", persona.isVisible)
            .AppendFormat(" {0}: {1}\n", "lastAuthenticated", persona.lastAuthenticated)
            .AppendFormat(" {0}: {1}\n", "name", persona.name)
            .AppendFormat(" {0}: {1}\n", "namespaceName", persona.namespaceName)
            .AppendFormat(" {0}: {1}\n", "pidId", persona.pidId)
            .AppendFormat(" {0}: {1}\n", "privacyLevel", persona.privacyLevel)
            .AppendFormat(" {0}: {1}\n", "status", persona.status)
            .AppendFormat(" {0}: {1}\n", "statusReasonCode", persona.statusReasonCode)
            .ToString();
    }

    /// <summary>
    /// Prints only the two persona flags of the status info.
    /// </summary>
    public static string NexusStatusToString(NimbleBridge_NexusService.StatusInfo statusInfo)
    {
        return new StringBuilder("NimbleNexus.GetStatusInfo:\n")
            .AppendFormat(" {0}: {1}\n", "hasPersonaConflict", statusInfo.hasPersonaConflict)
            .AppendFormat(" {0}: {1}", "hasPersonaIdChanged", statusInfo.hasPersonaIdChanged)
            .ToString();
    }

    /// <summary>
    /// The numeric code is turned into a string explicitly, while domain and reason are passed to
    /// AppendFormat as they are.
    /// </summary>
    public static string BridgeErrorToString(NimbleBridge_Error error)
    {
        return new StringBuilder("NimbleBridge_Error:\n")
            .AppendFormat(" {0}: {1}\n", "code", error.GetCode().ToString())
            .AppendFormat(" {0}: {1}", "domain", error.GetDomain())
            .AppendFormat(" {0}: {1}", "reason", error.GetReason())
            .ToString();
    }

    public static string FriendsUserToString(NimbleBridge_FriendsUser user)
    {
        return new StringBuilder("FriendUser:\n")
            .AppendFormat(" {0}: {1}\n", "DisplayName", user.DisplayName)
            .AppendFormat(" {0}: {1}", "UserId", user.UserId)
            .AppendFormat(" {0}: {1}", "IsInvalid", user.IsInvalid)
            .ToString();
    }
}
