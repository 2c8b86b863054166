using UnityEngine;
using System;

//------------------------------------
//SpawningSingletonClass

//A base class for MonoBehaviours that are meant to never have multiple copies in the same scene (And should persist between scene changes). The MonoBehaviour does not need to be in the scene when the game boots up
// If this class is found without an instance, it will spawn a game object with the monobehaviour attached.
// This allows you to access Scene-independent singleton monobehaviours a bit more easily. You do keep the ability to use Unity's features for more customized design though.
public class SpawningSingletonMonoBehaviour<T> : MonoBehaviour where T : SpawningSingletonMonoBehaviour<T>
{
	private static SpawningSingletonMonoBehaviour<T> instance = null;
	private static bool AppQuit = false;

	protected virtual void Awake() {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Debug.LogError ("Cannot spawn multiple copies of " + typeof(T).ToString());
			throw new System.Exception();
		}
	}

	protected virtual void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}

	protected virtual void OnApplicationQuit() {
		AppQuit = true;
	}

	public static T Instance {
		get {
			if (instance == null) {
				if (AppQuit) {
					return null;
				}
				GameObject core = new GameObject("Core " + typeof(T).ToString(),typeof(T));
				instance = (SpawningSingletonMonoBehaviour<T>)core.GetComponent<T>();
				DontDestroyOnLoad(core);
			}
			return (T)instance;
		}
	}

	public static bool Exists() {
		return instance != null;
	}
}
