using UnityEngine;

/// <summary>
/// The player's choices: the car and the level to play.
/// </summary>
public class DataManager : CustomUnitySingletonPersistent<DataManager> {

	public int currentCar;
	public int currentLevelNormal;
}
