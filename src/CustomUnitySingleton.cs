using UnityEngine;

/// <summary>
/// The scene's one T: Awake registers it, then calls CustomAwake.
/// </summary>
public class CustomUnitySingleton<T> : MonoBehaviour where T : CustomUnitySingleton<T> {

	private static T instance;

	public static T Instance {
		get {
			return instance;
		}
	}

	void Awake() {
		instance = (T)this;
		CustomAwake();
	}

	protected virtual void CustomAwake() {
	}
}
