/*
 * A group member record whose equality compares only userId, ignoring invitedBy, nucleusId and
 * timestamp.
 */
using System;

public struct NimbleBridge_GroupsGroupUser : IEquatable<NimbleBridge_GroupsGroupUser>
{
    public string userId;
    public string invitedBy;
    public string nucleusId;
    public long timestamp;

    public bool Equals(NimbleBridge_GroupsGroupUser other)
    {
        return userId == other.userId;
    }
}
