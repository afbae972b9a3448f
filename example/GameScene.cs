using UnityEngine;

/// <summary>
/// Builds what the game scene would hold, under one root that is left inactive so that fields can
/// still be set before the first Awake: activate root to start it.
/// </summary>
public class GameScene {

	public const int uiLayer = 5;

	public GameObject root;
	public UserInterface ui;
	public GameHud hud;
	public LevelContainer levels;
	public CameraManager cameras;
	public CarSkinElement car;

	public static GameObject make( string name, GameObject parent ) {
		GameObject go = new GameObject( name );
		if( parent != null ) go.transform.parent = parent.transform;
		return go;
	}

	public static T make<T>( string name, GameObject parent ) where T : Component {
		return make( name, parent ).AddComponent<T>();
	}

	public static GameScene Build() {
		GameScene scene = new GameScene();
		GameObject root = scene.root = new GameObject( "Scene" );
		root.SetActive( false );

		// The UI camera comes first, so that it is the one found for the UI layer.
		Camera uiCamera = make<Camera>( "UICamera", root );
		uiCamera.cullingMask = 1 << uiLayer;
		uiCamera.gameObject.AddComponent<UICamera>();

		CameraManager cameras = scene.cameras = make<CameraManager>( "Cameras", root );
		cameras.autoCam = make<AutoCam>( "AutoCam", cameras.gameObject );
		cameras.touchLookCam = make<TouchLookCam>( "TouchLookCam", cameras.gameObject );
		cameras.freeCamera = make<Camera>( "FreeCamera", cameras.gameObject ).transform;
		cameras.lockCamera = make<Camera>( "LockCamera", cameras.gameObject ).transform;
		cameras.animCamera = make<Camera>( "AnimCamera", cameras.gameObject ).transform;

		// One level: a checkpoint straight ahead, then a parking place to the right, facing +X.
		LevelContainer levels = scene.levels = make<LevelContainer>( "Levels", root );
		LevelClass level = make<LevelClass>( "Level1", levels.gameObject );
		level.mapObject = make( "Map1", root );
		level.startPoint = make( "Start", level.gameObject );
		level.parkingSpotArray = new ParkingSpot[] {
			makeSpot( level, ParkingSpot.ParkingSpotType.CheckPoint, new Vector3( 0f, 0f, 20f ), 0f ),
			makeSpot( level, ParkingSpot.ParkingSpotType.ParkingPlace, new Vector3( 10f, 0f, 30f ), 90f )
		};
		levels.levelArray = new LevelClass[] { level };
		levels.mapObjects = new GameObject[] { level.mapObject };

		PlayerCar playerCar = make<PlayerCar>( "PlayerCar", root );
		CarSkinElement car = scene.car = make<CarSkinElement>( "Car0", playerCar.gameObject );
		car.gameObject.tag = "PlayerCar";
		car.gameObject.AddComponent<Rigidbody>();
		make( "CoM", car.gameObject );
		playerCar.cars = new CarSkinElement[] { car };

		GameObject uiRoot = make( "UI", root );
		uiRoot.layer = uiLayer;
		uiRoot.AddComponent<AudioListener>();
		UserInterface ui = scene.ui = uiRoot.AddComponent<UserInterface>();
		ui.defaultScreen = ScreenName.Menu;
		ui.transition = make<TransitionAnim>( "Transition", uiRoot );
		ui.transition.gameObject.AddComponent<UITweener>().duration = 0.5f;
		ui.transition.gameObject.SetActive( false );

		GameObject gameScreen = make( "GameScreen", uiRoot );
		ui.screenObjects = new GameObject[] { make( "MenuScreen", uiRoot ), gameScreen };
		GameHud hud = scene.hud = gameScreen.AddComponent<GameHud>();
		hud.playerCar = playerCar;
		hud.hudPanel = make( "HudPanel", gameScreen );
		hud.messageLabel = make<UILabel>( "Message", hud.hudPanel );
		hud.parkMeter = make<UISlider>( "ParkMeter", hud.hudPanel );
		hud.parkMeter.value = 1f;
		hud.parkSeconds = make<UILabel>( "ParkSeconds", hud.hudPanel );
		hud.parkSeconds.gameObject.SetActive( false );
		hud.winPanel = make( "WinPanel", gameScreen );
		hud.continueFailPanel = make( "ContinueFailPanel", gameScreen );
		hud.failLabel = make<UILabel>( "FailMessage", hud.continueFailPanel );
		hud.failMessages = new string[] { null, null, null, "The package broke" };
		foreach( GameObject panel in new GameObject[] { hud.hudPanel, hud.winPanel, hud.continueFailPanel } ) {
			panel.AddComponent<UITweener>().duration = 0.25f;
			panel.SetActive( false );
		}
		return scene;
	}

	static ParkingSpot makeSpot( LevelClass level, ParkingSpot.ParkingSpotType type, Vector3 position, float yaw ) {
		ParkingSpot spot = make<ParkingSpot>( type.ToString(), level.gameObject );
		spot.type = type;
		spot.transform.position = position;
		spot.transform.eulerAngles = new Vector3( 0f, yaw, 0f );
		spot.focusGameObject = make( "Focus", spot.gameObject );
		spot.focusGameObject.AddComponent<Renderer>().material = new Material();
		spot.disabledGameObject = make( "Disabled", spot.gameObject );
		spot.gameObject.AddComponent<AlphaCollector>();
		spot.gameObject.AddComponent<UITweener>().duration = 0.5f;
		return spot;
	}
}
