/*
 * Each LateUpdate, after the frame's Update calls, puts this camera 100 units straight above
 * Target.
 */
using UnityEngine;

public class MinimapCamera : MonoBehaviour {

	public Transform Target;

	void LateUpdate() {
		transform.position = new Vector3(Target.position.x, Target.position.y +100f, Target.position.z);
	}

}
