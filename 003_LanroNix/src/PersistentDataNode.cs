/*
 * Listener for key and data changes, plus a serializable single-string node.
 */
using System;

public interface PersistentDataListener
{
    void OnPersistentDataChange(string key, string data);
}

[Serializable]
public struct PersistentDataNode
{
    public string Data;
}
