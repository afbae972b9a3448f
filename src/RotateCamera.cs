/*
 * Orbits a camera around this pivot. dX turns the pivot's yaw, and dY moves the camera's local
 * height, clamped between camYLimit.x and camYLimit.y. The camera then looks back at the pivot.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {

	public Transform cam;

	public Vector2 camYLimit;

	// Use this for initialization
	void Start () {
		cam.LookAt(transform.position);
	}

	public void move( float dX , float dY ) {
		transform.shiftEulerY( dX );

		cam.shiftPositionY(-dY);
		cam.localPosition = new Vector3( cam.localPosition.x , Mathf.Clamp( cam.localPosition.y , camYLimit.x , camYLimit.y ), cam.localPosition.z);

		cam.LookAt(transform.position);
	}

}
