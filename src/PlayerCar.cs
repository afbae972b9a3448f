/*
 * Each time it is enabled, activates only the skin chosen in DataManager, stores it as currentSkin
 * and sets it as the auto camera's target.
 */
using UnityEngine;

public class PlayerCar : MonoBehaviour {

	public CarSkinElement[] cars;

	internal CarSkinElement currentSkin;

	void OnEnable() {
		currentSkin = cars[CustomUnitySingletonPersistent<DataManager>.Instance.currentCar];

		for( int i = 0 ; i < cars.Length ; i++ ) cars[i].gameObject.SetActive( i == CustomUnitySingletonPersistent<DataManager>.Instance.currentCar );

		CustomUnitySingleton<CameraManager>.Instance.autoCam.SetTarget( currentSkin.transform );
	}
}
