/*
 * When the object gets an OnClick message and the component is enabled, opens url through
 * UtilParking.
 */
using UnityEngine;

public class ButtonGotoUrl : MonoBehaviour {
	public string url;

	private void OnClick()
	{
		if( !enabled ) return;
		UtilParking.OpenURL(url);
	}
}
