using UnityEngine;

/// <summary>
/// Shows the title screen and logs the click under the game name.
/// </summary>
public class showTitleScreen : MonoBehaviour {

	public GameObject titleScreen;

	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick(){
		titleScreen.SetActive(true);
		CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit ("ClickShowTitlescreen", CustomUnitySingletonPersistent<WebManager>.Instance.gameName, string.Empty, 1);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
