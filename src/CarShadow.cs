/*
 * Each frame keeps the shadow flat, copying only the parent's yaw and dropping its pitch and roll.
 */
using UnityEngine;

public class CarShadow : MonoBehaviour {

	void Start () {
	}
	

	void Update () {
		transform.rotation = Quaternion.Euler( 0f , transform.parent.rotation.eulerAngles.y , 0f);
	}
}
