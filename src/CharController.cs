/*
 * Each physics step moves this object onto attachedTo and turns it about z to its angle around the
 * origin plus 90 degrees, keeping it tangent to a circle.
 */
using UnityEngine;

public class CharController : MonoBehaviour
{
    public Transform attachedTo;

    // Methods
    private void FixedUpdate()
    {
        base.transform.position = this.attachedTo.position;
        base.transform.localEulerAngles = new Vector3(0f, 0f, Mathf.Atan2(base.transform.position.y, base.transform.position.x) * Mathf.Rad2Deg + 90f);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
