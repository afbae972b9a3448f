/*
 * Holds all levels and maps. currentLevel indexes levelArray by DataManager's currentLevelNormal.
 * setActiveLevel and setActiveMap show one level or map and hide the listed others.
 */
using UnityEngine;

public class LevelContainer : CustomUnitySingleton<LevelContainer> {

	public GameObject[] mapObjects;

	public LevelClass[] levelArray;

	public LevelClass currentLevel {
		get {
			return levelArray[CustomUnitySingletonPersistent<DataManager>.Instance.currentLevelNormal];
		}
	}
	
	public void setActiveLevel(int levelIndex) {
		for (int i = 0; i < levelArray.Length; i++) {
			levelArray[i].gameObject.SetActive(i == levelIndex);
		}
	}
	
	public void setActiveMap(GameObject mapObject) {
		foreach (GameObject map in mapObjects) {
			map.SetActive( false );
		}
		mapObject.SetActive( true );
	}
}
