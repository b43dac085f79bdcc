using System;
using UnityEngine;

public class AlignCenter : MonoBehaviour
{
    public float myHeight = 0.5f;

    // Methods
    private void Start()
    {
        // Keeps the current direction but moves to radius minus myHeight from the origin; an
        // object at the origin stays there.
        base.transform.position = base.transform.position.normalized * (GameController.instance.radius - myHeight);

        // The z tilt varies randomly by up to 20 degrees either way.
        base.transform.localEulerAngles = new Vector3(Mathf.Atan2(base.transform.position.y, base.transform.position.x) * Mathf.Rad2Deg, 260f, 180 + UnityEngine.Random.Range(-20f, 20f));
    }

    private void Update()
    {
    }
}
