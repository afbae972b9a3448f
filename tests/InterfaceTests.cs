/*
 * Tests the game's interface parts against a scene host: screen transitions, the panel back stack,
 * link buttons, the title screen, ambient lighting, police car gathering and air-time logging.
 * Each test builds objects through GameScene or the inherited inactive helper, moves time with run
 * or Host.RunFrame, and then checks both which objects are active and the text the game wrote to
 * the captured log. The SceneTest constructor clears the host and redirects console output before
 * each test, so log holds only that test's output.
 */
using UnityEngine;
using Xunit;

public class InterfaceTests : SceneTest
{
	[Fact]
	public void Screens()
	{
		GameScene scene = GameScene.Build();
		scene.root.SetActive(true);
		// This is the UICamera on the camera that renders the UI layer; its enabled flag shows
		// whether input is accepted while a transition runs.
		UICamera touch = NGUITools.FindCameraForLayer(GameScene.uiLayer).GetComponent<UICamera>();
		// Index 0 is taken as the menu screen and index 1 as the game screen.
		GameObject menu = scene.ui.screenObjects[0], game = scene.ui.screenObjects[1];
		scene.ui.changeScreen(ScreenName.Game);
		Assert.Contains("Screen _subscreen_Game", log.ToString());
		// Input is switched off as soon as the change starts, before any frame has run.
		Assert.False(touch.enabled);
		// run(0.3f) runs three 0.1-second frames; the menu is still active afterwards, so the old
		// screen stays up for part of the transition.
		run(0.3f);
		Assert.True(menu.activeSelf);

		// Refused while the transition runs.
		scene.ui.changeScreen(ScreenName.Menu);
		run(0.3f);
		// At 0.6 s in total the game screen is shown and input is back, but the transition object
		// stays active until 1.2 s (0.3 + 0.3 + 0.6).
		Assert.True(game.activeSelf && touch.enabled && scene.ui.transition.gameObject.activeSelf);
		Assert.False(menu.activeSelf);
		// The rate prompt is logged only after the transition object has closed.
		Assert.DoesNotContain("rateThisApp", log.ToString());
		run(0.6f);
		Assert.False(scene.ui.transition.gameObject.activeSelf);
		Assert.Contains("rateThisApp", log.ToString());
		// Once the transition has finished, a second request is honoured.
		scene.ui.changeScreen(ScreenName.Menu);
		run(0.6f);
		Assert.True(menu.activeSelf);
		Assert.False(game.activeSelf);
	}

	[Fact]
	public void PanelStack()
	{
		GameScene scene = GameScene.Build();
		scene.root.SetActive(true);
		GameObject hud = scene.hud.hudPanel, a = scene.hud.winPanel, b = scene.hud.continueFailPanel;
		// Passing a panel opens the game screen on that panel instead of the hud.
		scene.ui.changeScreen(ScreenName.Game, a);
		run(1.2f);
		Assert.True(a.activeSelf && scene.ui.isPanelActive(a));
		Assert.False(hud.activeSelf);

		// The panel on top is not pushed again, so two steps back reach the base.
		System.Action<System.Action> step = call => { call(); run(0.3f); };
		// Each step runs 0.3 s of frames after its call, so the panel swap finishes before the
		// checks.
		step(() => scene.ui.goToPanel(a));
		step(() => scene.ui.goToPanel(b));
		Assert.True(b.activeSelf && scene.ui.isPanelActive(b));
		Assert.False(a.activeSelf || hud.activeSelf);
		step(scene.ui.backToPanel);
		Assert.True(a.activeSelf && scene.ui.isPanelActive(a));
		Assert.False(b.activeSelf);
		step(scene.ui.backToPanel);
		Assert.True(hud.activeSelf && scene.ui.isPanelActive(hud));
		Assert.False(a.activeSelf);

		step(() => scene.ui.goToPanel(a));
		step(() => scene.ui.goToPanel(b));
		// backToStart empties the whole stack in one call, however deep it is.
		step(scene.ui.backToStart);
		Assert.True(hud.activeSelf && scene.ui.isPanelActive(hud));
		Assert.False(a.activeSelf || b.activeSelf);

		GameObject other = GameScene.make("OtherBase", null);
		// The base is swapped at once, with no frames run, and the old hud base is hidden.
		scene.ui.setNewBasePanel(other);
		Assert.False(hud.activeSelf);
		Assert.True(scene.ui.isPanelActive(other));
	}

	[Fact]
	public void MoreGamesOnWeb()
	{
		// The zone name is appended to this URL when the link is opened.
		CustomUnitySingletonPersistent<WebManager>.Instance.url = "http://localhost/more?zone=";
		MoreGamesButton button = GameScene.make<MoreGamesButton>("More", null);
		button.zone = MoreGamesButton.mZones.pause;
		button.index = 2;
		button.gameObject.SendMessage("OnClick");
		Assert.Contains("Event ClickMoreGamesButton / ClickMoreGamesButton_Web_pause / pause 2 / 1", log.ToString());
		Assert.Contains("OpenURL http://localhost/more?zone=pause", log.ToString());
	}

	[Fact]
	public void MoreGamesInStoresAndTutorial()
	{
		// With the Store game type, the button picks its link from Unibiller.BillingPlatform.
		CustomUnitySingletonPersistent<GameManager>.Instance.gameType = GameManager.GameType.Store;
		MoreGamesButton button = GameScene.make<MoreGamesButton>("More", null);
		var stores = new[] {
			(Unibill.Impl.BillingPlatform.GooglePlay, button.GooglePlayUrl),
			(Unibill.Impl.BillingPlatform.AmazonAppstore, button.AmazonUrl),
			(Unibill.Impl.BillingPlatform.AppleAppStore, button.iTunesUrl),
			(Unibill.Impl.BillingPlatform.MacAppStore, button.iTunesUrl) };
		foreach (var (platform, url) in stores) {
			Unibiller.BillingPlatform = platform;
			button.gameObject.SendMessage("OnClick");
			// Trimming the log and checking its end tests only the newest OpenURL line on each
			// pass.
			Assert.EndsWith("OpenURL " + url, log.ToString().TrimEnd());
		}
		Assert.Contains("ClickMoreGamesButton_MacAppStore_preloader", log.ToString());
		// Comparing log lengths shows that the disabled button writes nothing at all.
		int logged = log.ToString().Length;
		button.enabled = false;
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(logged, log.ToString().Length);

		foreach (WebManager.Cobrands cobrand in System.Enum.GetValues<WebManager.Cobrands>()) {
			CustomUnitySingletonPersistent<WebManager>.Instance.cobrand = cobrand;
			// A new button is made for each cobrand; after one frame it stays active only for the
			// own cobrand.
			MoreGamesButton tutorial = GameScene.make<MoreGamesButton>("Tutorial", null);
			tutorial.zone = MoreGamesButton.mZones.tutorial;
			run(0.1f);
			Assert.Equal(cobrand == WebManager.Cobrands.own, tutorial.gameObject.activeSelf);
		}
	}

	[Fact]
	public void UrlButtons()
	{
		ButtonGotoUrl gotoUrl = GameScene.make<ButtonGotoUrl>("Goto", null);
		gotoUrl.url = "http://localhost/goto";
		ButtonSimpleUrl simpleUrl = GameScene.make<ButtonSimpleUrl>("Simple", null);
		simpleUrl.url = "http://localhost/simple";
		gotoUrl.gameObject.SendMessage("OnClick");
		simpleUrl.gameObject.SendMessage("OnClick");
		Assert.Contains("OpenURL http://localhost/goto", log.ToString());
		Assert.Contains("OpenURL http://localhost/simple", log.ToString());
		gotoUrl.enabled = simpleUrl.enabled = false;
		// Clearing the log means Assert.Empty sees only what the disabled clicks write.
		log.GetStringBuilder().Clear();
		gotoUrl.gameObject.SendMessage("OnClick");
		simpleUrl.gameObject.SendMessage("OnClick");
		Assert.Empty(log.ToString());
	}

	[Fact]
	public void TitleScreen()
	{
		CustomUnitySingletonPersistent<WebManager>.Instance.gameName = "TestGame";
		GameObject title = inactive("Title");
		title.AddComponent<hideTitleScreen>();
		showTitleScreen show = GameScene.make<showTitleScreen>("Show", null);
		show.titleScreen = title;
		show.gameObject.SendMessage("OnClick");
		Assert.True(title.activeSelf);
		// The event carries the game name set on WebManager.
		Assert.Contains("Event ClickShowTitlescreen / TestGame /  / 1", log.ToString());
		// The hideTitleScreen component on the title object closes the title when clicked.
		title.SendMessage("OnClick");
		Assert.False(title.activeSelf);
	}

	[Fact]
	public void AmbientLightAndSkybox()
	{
		GameObject root = inactive("Light");
		AmbientLight light = root.AddComponent<AmbientLight>();
		light.skyMat = new Material();
		light.ambient = new Color(0.2f, 0.3f, 0.4f);
		root.SetActive(true);
		run(0.1f);
		Assert.Same(light.skyMat, RenderSettings.skybox);
		Assert.Equal(0.3f, RenderSettings.ambientLight.g);
		// Replacing the skybox from outside is undone within one frame, so AmbientLight keeps
		// applying its own material.
		RenderSettings.skybox = new Material();
		run(0.1f);
		Assert.Same(light.skyMat, RenderSettings.skybox);
	}

	[Fact]
	public void PoliceCars()
	{
		GameObject root = inactive("Police");
		GameObject[] cars = { GameScene.make<PoliceCar>("P0", root).gameObject, GameScene.make("Traffic", root), GameScene.make<PoliceCar>("P1", root).gameObject };
		cars[1].SetActive(false);
		cars[2].SetActive(false);
		// The container is added while root is inactive; activating root turns on every child and
		// collects only the PoliceCar transforms, in child order.
		PoliceCarContainer container = root.AddComponent<PoliceCarContainer>();
		root.SetActive(true);
		Assert.All(cars, c => Assert.True(c.activeSelf));
		Assert.Equal(new[] { cars[0].transform, cars[2].transform }, container.policeCars);
	}

	[Fact]
	public void AirTimeAndRotationLogs()
	{
		AirTime air = GameScene.make<AirTime>("Air", null);
		Collider floor = GameScene.make<Collider>("Floor", null);
		floor.gameObject.tag = "Floor";
		Collider ramp = GameScene.make<Collider>("Ramp", null);
		GetRotation rotation = GameScene.make<GetRotation>("Rotation", null);
		rotation.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		// One 1.5-second frame lets GetRotation log its yaw of 90.
		Host.RunFrame(1.5f);
		Assert.Contains(log.ToString().Split('\n'), l => float.TryParse(l, out float yaw) && Mathf.Abs(yaw - 90f) < 0.01f);
		log.GetStringBuilder().Clear();
		// Leaving the floor and then the ramp logs the bare elapsed time of 1.5.
		air.gameObject.SendMessage("OnTriggerExit", floor);
		air.gameObject.SendMessage("OnTriggerExit", ramp);
		Assert.Equal("1.5", log.ToString().Trim());
		air.gameObject.SendMessage("OnTriggerExit", ramp);
		Assert.Contains("AirTime: 3", log.ToString());
	}
}
