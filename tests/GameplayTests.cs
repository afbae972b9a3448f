using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
	static void moveCar(GameScene scene, float x, float z, float yaw)
	{
		scene.car.transform.position = new Vector3(x, 0f, z);
		scene.car.transform.eulerAngles = new Vector3(0f, yaw, 0f);
	}

	[Fact]
	public void StartRunsToWin()
	{
		Program.Main();
		Assert.Contains("seconds left 1", log.ToString());
		Assert.EndsWith("Win panel open", log.ToString().TrimEnd());
	}

	[Fact]
	public void PlayLevel()
	{
		GameScene scene = GameScene.Build();
		GameObject otherLevel = GameScene.make<LevelClass>("Level2", scene.levels.gameObject).gameObject;
		GameObject otherMap = GameScene.make("Map2", scene.root);
		scene.levels.levelArray = new[] { scene.levels.levelArray[0], otherLevel.GetComponent<LevelClass>() };
		scene.levels.mapObjects = new[] { scene.levels.mapObjects[0], otherMap };
		scene.levels.levelArray[0].startPoint.transform.position = new Vector3(0f, 0f, -5f);
		scene.root.SetActive(true);
		scene.ui.changeScreen(ScreenName.Game);
		run(1.2f);

		LevelClass level = scene.levels.levelArray[0];
		ParkingSpot[] spots = level.parkingSpotArray;
		Assert.True(level.gameObject.activeSelf && level.mapObject.activeSelf);
		Assert.False(otherLevel.activeSelf);
		Assert.False(otherMap.activeSelf);
		Assert.Equal(-5f, scene.car.transform.position.z);
		Assert.True(spots[0].focusGameObject.activeSelf && spots[1].disabledGameObject.activeSelf);
		Assert.False(spots[0].disabledGameObject.activeSelf || spots[1].focusGameObject.activeSelf);

		Material paint = spots[1].focusGameObject.GetComponent<Renderer>().material;
		paint.color = new Color(1f, 1f, 1f, 0f);
		moveCar(scene, 0f, 15f, 0f);
		run(0.7f);
		Assert.Equal(1f, paint.color.a);
		Assert.Equal("Checkpoint!", scene.hud.messageLabel.text);
		Assert.False(spots[0].gameObject.activeSelf);
		Assert.True(spots[1].focusGameObject.activeSelf);

		moveCar(scene, 10f, 30f, 90f);
		run(0.1f);
		Assert.Equal("3", scene.hud.parkSeconds.text);
		run(0.5f);
		Assert.Equal("2", scene.hud.parkSeconds.text);
		run(1f);
		Assert.Equal("1", scene.hud.parkSeconds.text);
		run(0.7f);
		Assert.True(scene.hud.winPanel.activeSelf);
		Assert.False(scene.hud.hudPanel.activeSelf);

		// The level is no longer checked: moving near the place changes nothing on the meter.
		moveCar(scene, 10f, 33f, 90f);
		run(0.2f);
		Assert.Equal(1f, scene.hud.parkMeter.value);
	}

	[Fact]
	public void ParkingRules()
	{
		GameScene scene = startGame();
		LevelClass level = scene.levels.currentLevel;
		moveCar(scene, 0f, 13.9f, 0f);
		run(0.2f);
		Assert.Equal(0, level.currentSpotIndex);
		moveCar(scene, 0f, 14.1f, 0f);
		run(0.1f);
		Assert.Equal(1, level.currentSpotIndex);

		// Closeness under 0.1 starts the hold; turned 10 degrees off is too far, and it cancels.
		moveCar(scene, 11.9f, 30f, 90f);
		run(0.1f);
		Assert.True(level.isParking && scene.hud.parkSeconds.gameObject.activeSelf);
		moveCar(scene, 11.9f, 30f, 100f);
		run(0.1f);
		Assert.False(level.isParking || scene.hud.parkSeconds.gameObject.activeSelf);
		Assert.True(scene.hud.parkMeter.value > 0.1f);
		moveCar(scene, 10f, 30f, 90f);
		run(1.9f);
		Assert.Equal(GameHud.ParkingState.Game, scene.hud.currentState);
		run(0.2f);
		Assert.Equal(GameHud.ParkingState.Win, scene.hud.currentState);
	}

	static Collision hit(GameObject other) => new Collision { contacts = new[] { new ContactPoint { otherCollider = other.AddComponent<Collider>() } } };

	[Fact]
	public void FailLevelByPackage()
	{
		GameScene scene = startGame();
		GameObject package = GameScene.make<FrailPackage>("Package", scene.root).gameObject;
		package.SendMessage("OnCollisionEnter", hit(GameScene.make("Wall", null)));
		run(0.5f);
		Assert.True(scene.hud.continueFailPanel.activeSelf);
		Assert.Equal("The package broke", scene.hud.failLabel.text);
		Assert.Equal(GameHud.ParkingState.Fail, scene.hud.currentState);
	}

	[Fact]
	public void PackageRules()
	{
		GameScene scene = startGame();
		GameObject package = GameScene.make<FrailPackage>("Package", scene.root).gameObject;
		package.SendMessage("OnCollisionEnter", hit(GameScene.make("OtherPackage", null).AddComponent<FrailPackage>().gameObject));
		package.SendMessage("OnCollisionEnter", hit(GameScene.make("Wheel", scene.car.gameObject)));
		run(0.5f);
		Assert.Equal(GameHud.ParkingState.Game, scene.hud.currentState);

		// After a win a hit opens nothing, and it spends the package until it is enabled again.
		scene.hud.winGame();
		package.SendMessage("OnCollisionEnter", hit(GameScene.make("Wall", null)));
		scene.hud.currentState = GameHud.ParkingState.Game;
		package.SendMessage("OnCollisionEnter", hit(GameScene.make("Wall", null)));
		Assert.Equal(GameHud.ParkingState.Game, scene.hud.currentState);
		package.SetActive(false);
		package.SetActive(true);
		package.SendMessage("OnCollisionEnter", hit(GameScene.make("Wall", null)));
		Assert.Equal(GameHud.ParkingState.Fail, scene.hud.currentState);
	}

	[Fact]
	public void CheckpointChain()
	{
		GameObject root = inactive("Level");
		root.tag = "Level1";
		LevelsScript levels = root.AddComponent<LevelsScript>();
		levels.checkPoints = new GameObject[4];
		for (int i = 0; i < 4; i++) levels.checkPoints[i] = GameScene.make<CheckPointScript>("Check" + i, root).gameObject;
		levels.checkPoints[0].GetComponent<CheckPointScript>().point = 2;
		GameObject car = new GameObject("Car");
		car.tag = "PlayerCar";
		GameObject other = new GameObject("Other");
		root.SetActive(true);
		run(0.2f);
		Assert.Equal(new[] { true, false, false, false }, System.Array.ConvertAll(levels.checkPoints, c => c.activeSelf));

		levels.checkPoints[0].SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
		Assert.True(levels.checkPoints[0].activeSelf);
		levels.checkPoints[0].SendMessage("OnTriggerEnter", car.AddComponent<Collider>());
		Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(levels.checkPoints, c => c.activeSelf));
	}

	[Fact]
	public void Collectible()
	{
		GameObject root = inactive("Coin");
		CollectibleScript coin = root.AddComponent<CollectibleScript>();
		Collider trigger = root.AddComponent<Collider>();
		coin.sprite = GameScene.make("Sprite", root);
		coin.particleEffect = GameScene.make("Particles", root);
		GameObject car = new GameObject("Car");
		car.tag = "PlayerCar";
		root.SetActive(true);
		run(0.1f);
		Assert.False(coin.particleEffect.activeSelf);

		root.SendMessage("OnTriggerEnter", new GameObject("Other").AddComponent<Collider>());
		Assert.True(coin.sprite.activeSelf);
		root.SendMessage("OnTriggerEnter", car.AddComponent<Collider>());
		Assert.False(coin.sprite.activeSelf || trigger.enabled);
		Assert.True(coin.particleEffect.activeSelf);
		run(2.1f);
		Assert.False(coin.particleEffect.activeSelf || coin.sprite.activeSelf);
		run(3f);
		Assert.True(coin.sprite.activeSelf && trigger.enabled && trigger.isTrigger);
	}

	[Fact]
	public void CarSkins()
	{
		CustomUnitySingletonPersistent<DataManager>.Instance.currentCar = 1;
		GameObject root = inactive("Root");
		CameraManager cameras = GameScene.make<CameraManager>("Cameras", root);
		cameras.autoCam = GameScene.make<AutoCam>("AutoCam", root);
		PlayerCar player = GameScene.make<PlayerCar>("Player", root);
		CarSkinContainer container = GameScene.make<CarSkinContainer>("Garage", root);
		player.cars = new[] { GameScene.make<CarSkinElement>("Car0", root), GameScene.make<CarSkinElement>("Car1", root) };
		Transform com = GameScene.make("CoM", player.cars[1].gameObject).transform;
		container.cars = new[] { GameScene.make<CarSkinElement>("Shown0", root), GameScene.make<CarSkinElement>("Shown1", root) };
		root.SetActive(true);
		Assert.False(player.cars[0].gameObject.activeSelf || container.cars[0].gameObject.activeSelf);
		Assert.True(player.cars[1].gameObject.activeSelf && container.cars[1].gameObject.activeSelf);
		Assert.Same(player.cars[1].transform, cameras.autoCam.Target);
		Assert.Same(com, player.cars[1].centerOfMass);

		CarSkinMaterial skin = GameScene.make<CarSkinMaterial>("Paint", null);
		skin.spotLight = GameScene.make("Spot", null);
		Material[] paints = { new Material(), new Material(), new Material() };
		skin.objects = new CarSkinMaterial.GameObjectMaterial[2];
		for (int i = 0; i < 2; i++) {
			skin.objects[i] = new CarSkinMaterial.GameObjectMaterial { gameObject = GameScene.make<Renderer>("Body" + i, null).gameObject, materials = paints };
		}
		skin.setMaterial(2);
		Assert.True(skin.spotLight.activeSelf);
		Assert.Same(paints[2], skin.objects[1].gameObject.GetComponent<Renderer>().material);
		skin.setMaterial(1);
		Assert.False(skin.spotLight.activeSelf);
		Assert.Same(paints[1], skin.objects[0].gameObject.GetComponent<Renderer>().material);
	}

	[Fact]
	public void SelfRighting()
	{
		GameObject car = inactive("Car");
		Rigidbody body = car.AddComponent<Rigidbody>();
		car.AddComponent<CarSelfRighting>();
		car.transform.rotation = Quaternion.Euler(0f, 30f, 180f);
		car.SetActive(true);
		run(2.9f);
		Assert.True(car.transform.up.y < 0f);
		run(0.2f);
		Assert.Equal(1f, car.transform.position.y, 3);
		Assert.Equal(1f, car.transform.up.y, 3);
		Assert.Equal(30f, car.transform.eulerAngles.y, 2);

		// Upside down but moving is left alone.
		car.transform.rotation = Quaternion.Euler(0f, 30f, 180f);
		body.velocity = new Vector3(2f, 0f, 0f);
		run(4f);
		Assert.True(car.transform.up.y < 0f);
	}

	[Fact]
	public void CameraSwitch()
	{
		GameScene scene = GameScene.Build();
		CameraManager cameras = scene.cameras;
		cameras.freeCamera.position = new Vector3(0f, 10f, 0f);
		scene.root.SetActive(true);
		cameras.type = CameraManager.GameCameraType.locked;
		Assert.True(cameras.lockCamera.gameObject.activeSelf);
		Assert.False(cameras.freeCamera.gameObject.activeSelf || cameras.animCamera.gameObject.activeSelf);

		cameras.type = CameraManager.GameCameraType.free;
		run(0.5f);
		Assert.True(cameras.animCamera.gameObject.activeSelf);
		Assert.Equal(5f, cameras.animCamera.position.y, 3);
		run(0.6f);
		Assert.True(cameras.freeCamera.gameObject.activeSelf);
		Assert.False(cameras.lockCamera.gameObject.activeSelf || cameras.animCamera.gameObject.activeSelf);

		cameras.type = CameraManager.GameCameraType.locked;
		run(1.1f);
		Assert.True(cameras.lockCamera.gameObject.activeSelf);
		Assert.False(cameras.freeCamera.gameObject.activeSelf || cameras.animCamera.gameObject.activeSelf);
	}

	[Fact]
	public void FollowCameras()
	{
		GameObject pivot = inactive("Pivot");
		RotateCamera rotate = pivot.AddComponent<RotateCamera>();
		rotate.cam = GameScene.make("Cam", pivot).transform;
		rotate.cam.localPosition = new Vector3(0f, 5f, -10f);
		rotate.camYLimit = new Vector2(2f, 8f);
		pivot.SetActive(true);
		rotate.move(30f, 2f);
		Assert.Equal(30f, pivot.transform.eulerAngles.y, 2);
		Assert.Equal(3f, rotate.cam.localPosition.y, 3);
		Vector3 toPivot = (pivot.transform.position - rotate.cam.position) * (1f / Vector3.Distance(pivot.transform.position, rotate.cam.position));
		Assert.Equal(0f, Vector3.Distance(toPivot, rotate.cam.forward), 3);
		rotate.move(0f, -10f);
		Assert.Equal(8f, rotate.cam.localPosition.y, 3);

		Transform target = new GameObject("Target").transform;
		target.position = new Vector3(1f, 2f, 3f);
		MinimapCamera minimap = GameScene.make<MinimapCamera>("Minimap", null);
		minimap.Target = target;
		CarShadow shadow = GameScene.make<CarShadow>("Shadow", target.gameObject);
		target.rotation = Quaternion.Euler(20f, 45f, 10f);
		run(0.1f);
		Assert.Equal(0f, Vector3.Distance(new Vector3(1f, 102f, 3f), minimap.transform.position), 3);
		Assert.Equal(1f, shadow.transform.up.y, 3);
		Assert.Equal(45f, shadow.transform.eulerAngles.y, 2);
	}
}
