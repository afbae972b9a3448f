/*
 * Declares a minimum-velocity constant of 2 and an empty Start method.
 */
using UnityEngine;

public class CarCollider : MonoBehaviour
{
    private const float MIN_VELOCITY_VALUE = 2f;


	private void Start () 
	{
	}


}
