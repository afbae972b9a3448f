using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene at time 0 and reads what the game logs.
/// </summary>
public abstract class SceneTest
{
	protected StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Host.Clear();
		System.Console.SetOut(log);
	}

	protected static void run(float seconds, float frame = 0.1f)
	{
		for (int i = (int)System.MathF.Round(seconds / frame); i > 0; i--) Host.RunFrame(frame);
	}

	/// <summary>
	/// The game scene with the Game screen opened as the play button opens it.
	/// </summary>
	protected static GameScene startGame()
	{
		GameScene scene = GameScene.Build();
		scene.root.SetActive(true);
		scene.ui.changeScreen(ScreenName.Game);
		run(1.2f);
		return scene;
	}

	protected static GameObject inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}
}
