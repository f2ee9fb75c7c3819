/*
 * Keeps the most recently awakened instance of T in a static Instance, null before any.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	protected static T mInstance;

	public static T Instance {
		get {
			return mInstance;
		}
	}

	void Awake() {
		mInstance = this as T;
	}
}
