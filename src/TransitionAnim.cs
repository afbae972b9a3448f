using UnityEngine;

/// <summary>
/// The cover shown while screens switch: it is its own object and tween.
/// </summary>
public class TransitionAnim : MonoBehaviour {

	/// <summary>
	/// Brings the cover in and runs action once it is fully in.
	/// </summary>
	public void startTransition( System.Action action ) {
		gameObject.playTween( true, a => action() );
	}

	/// <summary>
	/// Takes the cover away, then lets UserInterface accept the next screen change.
	/// </summary>
	public void endTransitionAnim() {
		gameObject.playTween( false, a => {
			gameObject.SetActive( false );
			CustomUnitySingleton<UserInterface>.Instance.endTransition();
		});
	}
}
