// Replacement of the Standard Assets image-effect base, written from its callers: a material for
// each effect and the distortion pass that the twirl and vortex effects share.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    Material effectMaterial;

    protected Material material
    {
        get
        {
            if (effectMaterial == null) effectMaterial = new Material();
            return effectMaterial;
        }
    }
}

public static class ImageEffects
{
    public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
    {
        material.SetFloat("_Angle", angle);
        material.SetVector("_Center", center);
        material.SetVector("_Radius", radius);
        Graphics.Blit(source, destination, material);
    }
}
