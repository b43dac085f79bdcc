/*
 * Turns the object 10 degrees about the negative z axis once per interval of game time; with an
 * interval of 1, that is once a second.
 */
using UnityEngine;

public class ClockController : MonoBehaviour
{
    public float interval = 1f;
    public float lastDirection;

    // Methods
    private void FixedUpdate()
    {
        if (Time.time >= (this.lastDirection + this.interval))
        {
            this.lastDirection = Time.time;

            base.transform.Rotate(Vector3.back * 10f);
        }
    }

    private void Start()
    {
    }
}
