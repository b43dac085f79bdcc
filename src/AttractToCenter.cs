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
            // Every instance flips the shared value each physics step, so several instances flip
            // it several times per step.
            GameController.instance.gravity = -GameController.instance.gravity;
            base.rigidbody.isKinematic = false;
            base.rigidbody.AddExplosionForce(GameController.instance.gravity, CenterGravity.instance.transform.position, GameController.instance.gravityRadius);
        }
    }

    public AttractToCenter()
    {
    }
}
