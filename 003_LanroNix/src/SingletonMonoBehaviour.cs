using UnityEngine;
using System;

//------------------------------------
//SingletonMonoBehaviour

//A base class for MonoBehaviours that are meant to never have multiple copies in the same scene.
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T> {
	private static SingletonMonoBehaviour<T> instance;

	protected virtual void Awake ()
	{
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Debug.Log ("SingletonMonoBehaviour: Attempted to create multiple " + GetType().ToString());
			throw new System.Exception ();
		}
	}

	protected virtual void OnDestroy ()
	{
		if (instance == this) {
			instance = null;
		}
	}

	public static T Instance {
		get {
			if (instance == null) {
				throw new System.Exception();
			}
			return (T)instance;
		}
	}

	public static bool Exists {
		get {
			return instance != null;
		}
	}
}
