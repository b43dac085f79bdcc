/*
 * Shows the renderer and any collider only while the shared era is MODERN, and hides them
 * otherwise. On the first frame of a MODERN era, the object also plays a half-second scale shake.
 */
using UnityEngine;

public class ModernTreeController : MonoBehaviour
{
    public ModernTreeController()
    {
    }


    // Fields
    private int previousEra;

    private void FixedUpdate()
    {
        if (GameController.instance.era == GameController.MODERN)
        {
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (GameController.instance.era == GameController.MODERN && previousEra == GameController.MODERN)
        {
            renderer.enabled = true;
            // Objects without a collider only toggle their renderer.
            if (collider != null)
            {
                collider.enabled = true;
            }
        }
        else if (GameController.instance.era == GameController.MODERN && previousEra != GameController.MODERN)
        {
            // Recording MODERN here means the shake plays only once each time the era is entered.
            previousEra = GameController.MODERN;
            renderer.enabled = true;
            if (collider != null)
            {
                collider.enabled = true;
            }
            transform.shake(0.5f, new Vector3(0.1f, 0.1f, 0.1f), GoShakeType.Scale, 1, false);
            
        }
        else
        {
            // Resetting to -1 lets the next switch to MODERN trigger the shake again.
            previousEra = -1;
            renderer.enabled = false;
            if (collider != null)
            {
                collider.enabled = false;
            }
        }
    }
}
