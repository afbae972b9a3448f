/*
 * Marks a level stop as a checkpoint or a parking place. setFocus makes it active at full alpha
 * and shows either its focused or its disabled object.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour {


    public enum ParkingSpotType
    {
        CheckPoint,
        ParkingPlace
    }
    public ParkingSpotType type;

	public GameObject focusGameObject;
	public GameObject disabledGameObject;

	public void setFocus( bool value ) {
		GetComponent<AlphaCollector>().alpha = 1f;
		this.gameObject.SetActive( true );
		focusGameObject.SetActive( value );
		disabledGameObject.SetActive( !value );
	}

}
