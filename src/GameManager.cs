using UnityEngine;

/// <summary>
/// Which kind of build this is: the web build or a store build.
/// </summary>
public class GameManager : CustomUnitySingletonPersistent<GameManager> {

	public enum GameType {
		Web,
		Store
	}

	public GameType gameType;
}
