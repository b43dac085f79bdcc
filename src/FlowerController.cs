using UnityEngine;

public class FlowerController : MonoBehaviour
{
    private Animator anim;
    private AnimatorStateInfo currentBaseState;
    private Transform sun;

    // Methods
    private void FixedUpdate()
    {
        this.currentBaseState = this.anim.GetCurrentAnimatorStateInfo(0);
        // Within 4 units of the sun plays shrink, otherwise grow; a state already playing is left
        // to play through.
        if (Vector3.Distance(this.sun.transform.position, base.transform.position) < 4f)
        {
            if (!this.currentBaseState.IsName("shrink")) this.anim.CrossFade("shrink", 0.1f);
        }
        else
        {
            if (!this.currentBaseState.IsName("grow")) this.anim.CrossFade("grow", 0.1f);
        }
    }

    private void Start()
    {
        this.anim = base.GetComponent<Animator>();
        // Read once here, so GameController.instance and its sun must exist by Start.
        this.sun = GameController.instance.sun;
    }
}
