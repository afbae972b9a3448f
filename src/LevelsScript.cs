/*
 * Reveals checkpoints one at a time: all start hidden, and each LateUpdate activates the one at
 * index, which SetCheckpointActive moves forward by the given step.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour {

	public GameObject[] checkPoints;

	private int index;
	private int i;

	// Use this for initialization
	void Start () {
		HideAllCheckPoints ();
	}

	void LateUpdate(){
		UpdateCheckPoints ();
	}

	public void SetCheckpointActive(int newIndex){
		index += newIndex;
		UpdateCheckPoints();
	}

	private void UpdateCheckPoints(){
		// Past the last checkpoint nothing more is shown.
		if (index < checkPoints.Length) {
			checkPoints [index].SetActive (true);
		}
	}

	private void HideAllCheckPoints(){
		for (i = 0; i < checkPoints.Length; i++) {
			checkPoints[i].SetActive(false);
		}
	}
}
