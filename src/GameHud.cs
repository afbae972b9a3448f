using UnityEngine;

/// <summary>
/// The game screen: it starts the chosen level each time it opens, runs it every frame and shows
/// the checkpoints, the parking meter, the win and the fail panels.
/// </summary>
public class GameHud : CustomUnitySingleton<GameHud> {

	public enum ParkingState {
		Game,
		Win,
		Fail
	}

	public PlayerCar playerCar;

	public GameObject hudPanel;
	public GameObject winPanel;
	public GameObject continueFailPanel;

	public UILabel messageLabel;
	public UISlider parkMeter;
	public UILabel parkSeconds;
	public UILabel failLabel;

	public string checkPointMessage = "Checkpoint!";
	public string parkSpotMessage = "Parked!";
	/// <summary>
	/// Indexed by the reason given to setContinueFailPanel.
	/// </summary>
	public string[] failMessages;

	internal ParkingState currentState;

	void OnEnable() {
		CustomUnitySingleton<UserInterface>.Instance.setBasePanel( hudPanel );
		CustomUnitySingleton<UserInterface>.Instance.setPanelEnabled();

		LevelContainer levels = CustomUnitySingleton<LevelContainer>.Instance;
		levels.setActiveLevel( CustomUnitySingletonPersistent<DataManager>.Instance.currentLevelNormal );
		levels.setActiveMap( levels.currentLevel.mapObject );
		levels.currentLevel.initialize();
		currentState = ParkingState.Game;
	}

	void Update() {
		if( currentState == ParkingState.Game ) CustomUnitySingleton<LevelContainer>.Instance.currentLevel.mUpdate();
	}

	public void winGame() {
		currentState = ParkingState.Win;
		CustomUnitySingleton<UserInterface>.Instance.goToPanel( winPanel );
	}

	public void setContinueFailPanel( int reason ) {
		currentState = ParkingState.Fail;
		failLabel.text = failMessages[ reason ];
		CustomUnitySingleton<UserInterface>.Instance.goToPanel( continueFailPanel );
	}

	public void hitCheckPoint() {
		messageLabel.text = checkPointMessage;
	}

	public void hitParkSpot() {
		messageLabel.text = parkSpotMessage;
	}

	/// <summary>
	/// closeness is 0 when parked and 1 when far; the seconds show only while parking.
	/// </summary>
	public void closeToPark( float closeness, bool isParking, float seconds ) {
		parkMeter.value = closeness;
		parkSeconds.gameObject.SetActive( isParking );
		parkSeconds.text = ((int)seconds).ToString();
	}
}
