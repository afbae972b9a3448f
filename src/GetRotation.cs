using UnityEngine;

/// <summary>
/// Logs the object's yaw every frame.
/// </summary>
public class GetRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float Turn = transform.eulerAngles.y;
		print(Turn);
	}
}
