using UnityEngine;

/// <summary>
/// Shared helpers: opening urls, playing a panel's NGUI tween, and shifting a transform.
/// </summary>
public static class UtilParking {

	public static void OpenURL( string url ) {
		Application.OpenURL( url );
	}

	/// <summary>
	/// Plays the object's tween forward (activating it first) or back, and calls back when it ends;
	/// with no tween the callback runs at once.
	/// </summary>
	public static void playTween( this GameObject go, bool forward, System.Action<GameObject> callback = null ) {
		if( forward ) go.SetActive( true );
		UITweener tween = go.GetComponent<UITweener>();
		if( tween == null ) {
			if( callback != null ) callback( go );
			return;
		}
		tween.onFinished.Clear();
		if( callback != null ) EventDelegate.Add( tween.onFinished, () => callback( go ) );
		tween.Play( forward );
	}

	/// <summary>
	/// Shows the object at once, with its tween already at the end.
	/// </summary>
	public static void setVisible( this GameObject go ) {
		go.SetActive( true );
		UITweener tween = go.GetComponent<UITweener>();
		if( tween != null ) tween.enabled = false;
	}

	public static void shiftEulerY( this Transform t, float d ) {
		Vector3 e = t.eulerAngles;
		t.eulerAngles = new Vector3( e.x, e.y + d, e.z );
	}

	public static void shiftPositionY( this Transform t, float d ) {
		t.position += new Vector3( 0f, d, 0f );
	}
}
