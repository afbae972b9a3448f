/*
 * Adds the frame time to a counter each time a collider not tagged Floor leaves the trigger,
 * printing the running total and again once it passes two.
 */
using UnityEngine;

public class AirTime : MonoBehaviour {

	public Collider collider;
	private float checkTime;

	void OnTriggerExit(Collider other){
		if (!other.CompareTag ("Floor")) {
			checkTime+= Time.deltaTime;
			print (checkTime);
			if (checkTime > 2){
				print ("AirTime: "+checkTime);
			}
		}
	}


}
