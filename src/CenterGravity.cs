/*
 * Stores the most recently awakened instance in a static field, so other scripts can reach the
 * gravity centre's transform.
 */
using UnityEngine;

public class CenterGravity : MonoBehaviour
{
    // Fields
    public static CenterGravity instance;

    // Methods
    public void Awake()
    {
        instance = this;
    }

    private void FixedUpdate()
    {
    }

    private void Start()
    {
    }
}
