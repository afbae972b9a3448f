/*
 * Rights a car that has been tipped past horizontal and nearly still for waitTime seconds. It does
 * so by lifting it one unit and rebuilding its rotation from its forward direction.
 */
using UnityEngine;

public class CarSelfRighting : MonoBehaviour {
    private float lastOkTime;
    [SerializeField]
    private float waitTime = 3;
    [SerializeField]
    private float velocityThreshold = 1;

    void Update()
    {
        // Any upright or fast frame restarts the timer; with the defaults, three seconds inverted
        // below 1 unit/s triggers RightCar.
        if (transform.up.y > 0 || GetComponent<Rigidbody>().velocity.magnitude > velocityThreshold)
        {
            lastOkTime = Time.time;
        }

        if (Time.time > (lastOkTime + waitTime))
        {
            RightCar();
        }
    }

    void RightCar()
    {
        transform.position += Vector3.up;
        transform.rotation = Quaternion.LookRotation(transform.forward);
    }
}
