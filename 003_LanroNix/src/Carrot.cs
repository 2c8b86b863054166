/*
 * The "Carrot" menu/data framework pieces the AntFarm screens use: button callbacks on views, named
 * menu actions sent from a GameObject (heard through CarrotAction.ActionSent), databases found by key
 * under a data core, debug cheat commands and debug text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Elements returned by a CarrotDatabase's Query and Find; Key is their lookup name.
/// </summary>
public interface ICarrotDatabaseElement
{
    string Key { get; }
}

/// <summary>
/// CarrotDataCore.Find matches a database by this Key, so each database under the core needs a
/// distinct Key, or only the first match can be reached.
/// </summary>
public abstract class CarrotDatabase : MonoBehaviour
{
    public abstract string Key { get; }
    public abstract List<ICarrotDatabaseElement> Query(string queryName);
    public abstract List<ICarrotDatabaseElement> Find(string key, string secondaryKey);
}

public class CarrotButton : MonoBehaviour
{
    /// <summary>
    /// This is a single delegate field, not an event: SetButtonCallback assigns it, so a second
    /// call replaces the first callback rather than adding to it.
    /// </summary>
    public Action OnClick;

    public void Click()
    {
        // Clicking a button that never got a callback does nothing.
        if (OnClick != null)
        {
            OnClick();
        }
    }
}

public class CarrotViewHandlerBase : MonoBehaviour
{
    public static void SetButtonCallback(GameObject button, Action callback)
    {
        // Reuses a CarrotButton already on the object and adds one only when absent, so repeated
        // calls never stack components.
        CarrotButton carrotButton = button.GetComponent<CarrotButton>() ?? button.AddComponent<CarrotButton>();
        carrotButton.OnClick = callback;
    }
}

public static class CarrotAction
{
    public static event Action<GameObject, string> ActionSent;

    public static void SendSimpleAction(GameObject sender, string action)
    {
        // Every action is logged, even when nobody listens.
        Debug.Log("CarrotAction " + action + " from " + sender.name);
        if (ActionSent != null)
        {
            ActionSent(sender, action);
        }
    }
}

public class CarrotDataCore : SingletonMonoBehaviour<CarrotDataCore>
{
    public T Find<T>(string key) where T : CarrotDatabase
    {
        // Searches this object and its children and takes the first database whose Key equals key.
        // The cast uses as, so a missing key and a database of another type both give null.
        return GetComponentsInChildren(typeof(CarrotDatabase)).Cast<CarrotDatabase>().FirstOrDefault(d => d.Key == key) as T;
    }
}

public class CarrotCheatManager : SingletonMonoBehaviour<CarrotCheatManager>
{
    public class Command
    {
        public string Group, Category, Label, Data;
        public Action<string> Callback;
    }

    public readonly List<Command> Commands = new List<Command>();

    public void SubscribeCommand(string group, string category, string label, Action<string> callback, string data)
    {
        // There is no duplicate check: subscribing the same group and label twice leaves two
        // commands.
        Commands.Add(new Command { Group = group, Category = category, Label = label, Callback = callback, Data = data });
    }

    public void UnsubscribeSingle(string group, string label)
    {
        Commands.RemoveAll(c => c.Group == group && c.Label == label);
    }

    public void UnsubscribeCategory(string category)
    {
        // Removes by category alone, across every group.
        Commands.RemoveAll(c => c.Category == category);
    }
}

public class CarrotDebugResponse : SingletonMonoBehaviour<CarrotDebugResponse>
{
    public readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

    public void SetText(string key, string text)
    {
        Texts[key] = text;
    }
}
