/*
 * In Awake, lists its direct children that carry PoliceCar, and each time it is enabled it
 * reactivates every direct child.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoliceCarContainer : MonoBehaviour {

	internal List<Transform> policeCars = new List<Transform>();

	void Awake() {
		foreach (Transform t in transform) {
			if (t.GetComponent<PoliceCar>() != null) {
				policeCars.Add(t);
			}
		}
	}

	void OnEnable() {
		foreach (Transform t in transform) {
			t.gameObject.SetActive(true);
		}
	}
}
