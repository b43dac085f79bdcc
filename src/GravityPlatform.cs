/*
 * Slides a rigidbody between its start position and pointB, following the shared gravity slider.
 */
using UnityEngine;

public class GravityPlatform : MonoBehaviour
{
    public bool isMoving = true;
    public Vector3 pointA;
    public Transform pointB;
    public float speed = 0.5f;

    // Methods
    private void Start()
    {
        this.pointA = base.transform.position;
    }

    private void Update()
    {
        // A slider value v gives t = v/2 + 0.5, so -1 is the start, 0 is halfway and 1 is pointB;
        // Lerp clamps t to 0..1.
        base.rigidbody.MovePosition(Vector3.Lerp(this.pointA, this.pointB.position, (GameController.instance.sliderValues[GameController.GRAVITYCONTROLLER] / 2f) + 0.5f));
    }
}
