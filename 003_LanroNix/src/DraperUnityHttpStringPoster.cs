/*
 * Gives a lazily created singleton UnityHttp component on its own GameObject, which is kept alive
 * across scene loads.
 */
using UnityEngine;

using LanroNix.Utilities;

public class DraperUnityHttpStringPoster : UnityHttp
{
    public static string StaticInstanceName = "UnityHttpStringPoster";
    private static DraperUnityHttpStringPoster _instance;

    public static DraperUnityHttpStringPoster GetInstance(ILog log)
    {
        if (_instance == null)
        {
            GameObject obj = new GameObject(StaticInstanceName);
            DontDestroyOnLoad(obj);
            _instance = obj.AddComponent<DraperUnityHttpStringPoster>();
            // The log is set only when the instance is first created; later calls ignore their log
            // argument.
            _instance.Log = log;
        }
        return _instance;
    }

}
