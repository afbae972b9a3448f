/*
 * On an OnClick message, opens url through UtilParking, ignoring clicks while the component is
 * disabled.
 */
using UnityEngine;

public class ButtonSimpleUrl : MonoBehaviour {

	public string url = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick()
	{
		if( !enabled ) return;

		UtilParking.OpenURL(url);
	}
}
