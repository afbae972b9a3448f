/*
 * On Awake, stores the skin at DataManager's currentCar index as currentSkin and activates only
 * that entry of cars.
 */
using UnityEngine;

public class CarSkinContainer : MonoBehaviour {

	internal CarSkinElement currentSkin;
	
	public CarSkinElement[] cars;

	void Awake() {
		// currentCar must be a valid index into cars.
		currentSkin = cars[ CustomUnitySingletonPersistent<DataManager>.Instance.currentCar ];

		for( int i = 0 ; i < cars.Length ; i++ ) {
			if( i == CustomUnitySingletonPersistent<DataManager>.Instance.currentCar ) cars[i].gameObject.SetActive( true );
			else cars[i].gameObject.SetActive( false );
		}
	}

	void Start () {
	}
}
