/*
 * Hands the angle, centre and radius to a shared distortion routine that renders the camera image
 * through the base material. Its attribute also runs it in edit mode. The radius defaults to 0.3
 * on both axes.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Displacement/Twirl"), ExecuteInEditMode]
public class TwirlEffect : ImageEffectBase
{
    // Fields
    public float angle = 50f;
    public Vector2 center = new Vector2(0.5f, 0.5f);
    public Vector2 radius = new Vector2(0.3f, 0.3f);

    // Methods
    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        ImageEffects.RenderDistortion(this.material, source, destination, this.angle, this.center, this.radius);
    }
}
