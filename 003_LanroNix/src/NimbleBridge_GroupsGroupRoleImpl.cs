/*
 * A native-layout role record. ToRole copies the four limit strings, the name and the obsoleted
 * flag into a public NimbleBridge_GroupsGroupRole and converts the activities pointer into a
 * managed array through MarshalUtility.
 */
using System;

internal struct NimbleBridge_GroupsGroupRoleImpl
{
    public string maxICanBan;
    public string maxICanKick;
    public string maxICanPromote;
    public string maxICanDemote;
    public string name;
    public IntPtr activities;
    public bool obsoleted;

    public NimbleBridge_GroupsGroupRole ToRole()
    {
        return new NimbleBridge_GroupsGroupRole()
        {
            maxICanBan = maxICanBan,
            maxICanKick = maxICanKick,
            maxICanPromote = maxICanPromote,
            maxICanDemote = maxICanDemote,
            name = name,
            activities = MarshalUtility.ConvertPtrToArray(activities),
            obsoleted = obsoleted
        };
    }
}
