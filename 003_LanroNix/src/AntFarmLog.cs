/*
 * Log lines of the AntFarm social screens, tagged and sent to Unity's log.
 */
using UnityEngine;

public static class AntFarmLog
{
    public static void Log(string message)
    {
        Debug.Log("[AntFarm] " + message);
    }

    public static void LogError(string message)
    {
        Debug.LogError("[AntFarm] " + message);
    }
}
