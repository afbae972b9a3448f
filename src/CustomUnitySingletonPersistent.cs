using UnityEngine;

/// <summary>
/// One T that survives scene loads: a second copy destroys itself, and Instance makes one when there
/// is none.
/// </summary>
public class CustomUnitySingletonPersistent<T> : MonoBehaviour where T : CustomUnitySingletonPersistent<T> {

	private static T instance;

	public static T Instance {
		get {
			if( instance == null ) new GameObject( typeof(T).Name ).AddComponent<T>();
			return instance;
		}
	}

	void Awake() {
		if( instance != null && instance != this ) {
			Destroy( gameObject );
			return;
		}
		instance = (T)this;
		DontDestroyOnLoad( gameObject );
	}
}
