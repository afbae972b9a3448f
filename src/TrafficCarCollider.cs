/*
 * Component with empty Start and Update.
 */
using UnityEngine;

public class TrafficCarCollider : MonoBehaviour  {
	
	
	void Start () 
	{
	}
	

	void Update () {
	}
	
}
