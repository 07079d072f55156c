using UnityEngine;

/// <summary>
/// The one instance of T in the scene, set in Awake. Where the scene has none yet, one is made
/// on a new GameObject.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T> {

	static T							s_Instance;

	public static T instance {
		get {
			if(null == s_Instance) {
				new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return s_Instance;
		}
	}

	protected virtual void Awake() {
		s_Instance = (T)this;
	}
}
