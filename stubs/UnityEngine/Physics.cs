// Stand-in for the Unity engine (not the engine): a plain physics step, box colliders, rays and
// an orthographic camera, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine;

// Mass 1. A body whose next position falls inside another enabled collider stops there.
public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool isKinematic;
    public float drag;
    Vector3 force;

    public void AddForce(Vector3 force) => this.force += force;

    // Accepted and not simulated: nothing in the game reads a body's spin.
    public void AddTorque(Vector3 torque) { }

    // Pushes away from the centre, weaker with distance, and not at all beyond the radius.
    public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
    {
        Vector3 away = transform.position - explosionPosition;
        if (away.magnitude <= explosionRadius)
            AddForce(away.normalized * explosionForce * (1f - away.magnitude / explosionRadius));
    }

    public void MovePosition(Vector3 position) => transform.position = position;

    internal void Step(float dt)
    {
        if (!isKinematic)
        {
            velocity = (velocity + force * dt) * (1f - drag * dt);
            Vector3 next = transform.position + velocity * dt;
            if (Physics.Enabled().Exists(c => c.gameObject != gameObject && c.Distance(next) == 0f))
                velocity = Vector3.zero;
            else
                transform.position = next;
        }
        force = Vector3.zero;
    }
}

public abstract class Collider : Component
{
    public bool enabled = true;
    internal abstract float Distance(Vector3 point);
    internal abstract bool Enters(Ray ray, out float distance);
}

// A box of the given size round the object's position, turned with it.
public class BoxCollider : Collider
{
    public Vector3 size = new Vector3(1, 1, 1);

    internal override float Distance(Vector3 point)
    {
        Vector3 p = transform.Unturn(point - transform.position), h = size / 2f;
        return (p - new Vector3(Mathf.Clamp(p.x, -h.x, h.x), Mathf.Clamp(p.y, -h.y, h.y), Mathf.Clamp(p.z, -h.z, h.z))).magnitude;
    }

    internal override bool Enters(Ray ray, out float distance)
    {
        Vector3 o = transform.Unturn(ray.origin - transform.position), d = transform.Unturn(ray.direction), h = size / 2f;
        float near = 0f, far = float.PositiveInfinity;
        bool hits = Slab(o.x, d.x, h.x, ref near, ref far) && Slab(o.y, d.y, h.y, ref near, ref far) && Slab(o.z, d.z, h.z, ref near, ref far);
        distance = near;
        return hits && near <= far;
    }

    static bool Slab(float origin, float direction, float half, ref float near, ref float far)
    {
        if (direction == 0f)
            return Mathf.Abs(origin) <= half;
        float a = (-half - origin) / direction, b = (half - origin) / direction;
        near = MathF.Max(near, MathF.Min(a, b));
        far = MathF.Min(far, MathF.Max(a, b));
        return true;
    }
}

public struct Ray
{
    public Vector3 origin, direction;
    public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct RaycastHit
{
    public Collider collider;
    public Vector3 point;
}

public class Collision { }

public static class Physics
{
    internal static List<Collider> Enabled() =>
        Host.Components().FindAll(c => c is Collider && ((Collider)c).enabled).ConvertAll(c => (Collider)c);

    // The nearest enabled collider that the ray enters.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = new RaycastHit();
        float nearest = maxDistance, distance;
        foreach (Collider c in Enabled())
            if (c.Enters(ray, out distance) && distance <= nearest)
            {
                nearest = distance;
                hitInfo.collider = c;
                hitInfo.point = ray.origin + ray.direction * distance;
            }
        return hitInfo.collider != null;
    }

    public static Collider[] OverlapSphere(Vector3 position, float radius) =>
        Enabled().FindAll(c => c.Distance(position) <= radius).ToArray();
}

// Orthographic: orthographicSize is half the view's height in world units. The host sets the
// screen's size; screen holds the frame that the image effects drew last.
public class Camera : Component
{
    public float orthographicSize = 5f;
    public int pixelWidth = 800, pixelHeight = 600;
    public RenderTexture screen;

    public Ray ScreenPointToRay(Vector3 position)
    {
        float x = (position.x / pixelWidth * 2f - 1f) * orthographicSize * pixelWidth / pixelHeight;
        float y = (position.y / pixelHeight * 2f - 1f) * orthographicSize;
        return new Ray(transform.position + transform.right * x + transform.up * y, transform.Turn(Vector3.forward));
    }
}
