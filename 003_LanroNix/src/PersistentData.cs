/*
 * Scene-independent key/value store of strings (as PersistentDataNode entries); Get of an unknown
 * key gives null.
 */
using System.Collections.Generic;

public class PersistentData : SpawningSingletonMonoBehaviour<PersistentData>
{
    private readonly Dictionary<string, PersistentDataNode> nodes = new Dictionary<string, PersistentDataNode>();

    public void Set(string key, string value)
    {
        nodes[key] = new PersistentDataNode { Data = value };
    }

    public string Get(string key)
    {
        PersistentDataNode node;
        return nodes.TryGetValue(key, out node) ? node.Data : null;
    }
}
