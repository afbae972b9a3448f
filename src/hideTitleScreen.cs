using UnityEngine;

/// <summary>
/// Hides its own object when clicked.
/// </summary>
public class hideTitleScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		this.gameObject.SetActive(false);
	}
}
