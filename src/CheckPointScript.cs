/*
 * When the player car enters this trigger, it hides itself and moves the LevelsScript on the
 * object tagged Level1 forward by point.
 */
using UnityEngine;

public class CheckPointScript : MonoBehaviour {

	public int point = 1;

	private LevelsScript levelScript;
	private Vector3 positionCheckpoint;

	// Use this for initialization
	void Start () {
		// An object tagged Level1 with a LevelsScript must exist when this starts.
		GameObject go = GameObject.FindWithTag("Level1");
		levelScript = go.GetComponent<LevelsScript>();
	}

	void OnTriggerEnter(Collider other){
		if (other.CompareTag ("PlayerCar")) {
			this.gameObject.SetActive(false);
			levelScript.SetCheckpointActive (point);
		}
	}
}
