/*
 * Exposes a car skin's centre-of-mass transform, found in Awake as the direct child named CoM,
 * plus read-only brake and reverse light references.
 */
using UnityEngine;

public class CarSkinElement : MonoBehaviour {

	private GameObject _brakeLights;
	private GameObject _reverseLights;

	private Transform _centerOfMass;

	public GameObject brakeLights {
		get {
			return _brakeLights;
		}
	}

	public GameObject reverseLights {
		get {
			return _reverseLights;
		}
	}

	public Transform centerOfMass {
		get {
			return _centerOfMass;
		}
	}

	void Awake() {
		_centerOfMass = transform.Find("CoM");
	}
}
