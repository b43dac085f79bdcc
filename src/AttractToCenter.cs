using UnityEngine;

public class AttractToCenter : MonoBehaviour
{
    // Methods
    private void FixedUpdate()
    {
        if (!GameController.instance.gravityOn)
        {
            base.rigidbody.isKinematic = false;
            // The sign of gravity decides whether the force pushes away from or pulls toward the
            // centre.
            base.rigidbody.AddExplosionForce(GameController.instance.gravity, CenterGravity.instance.transform.position, GameController.instance.gravityRadius);
        }
        else
        {
            // Gravity on reverses the force, pulling toward the centre; the shared value is kept.
            base.rigidbody.isKinematic = false;
            base.rigidbody.AddExplosionForce(-GameController.instance.gravity, CenterGravity.instance.transform.position, GameController.instance.gravityRadius);
        }
    }

    public AttractToCenter()
    {
    }
}
