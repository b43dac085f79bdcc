// Replacement of the GoKit tween library, written from its callers: tweens of a transform's
// angles and scale, and a scale shake. Go's own object plays them each frame.
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType { BounceOut, QuadInOut }
public enum GoLoopType { PingPong }
public enum GoShakeType { Scale }

public class Go : MonoBehaviour
{
    static Go player;
    readonly List<GoTween> tweens = new List<GoTween>();

    public static GoTween to(Transform target, float duration, GoTweenConfig config) => Play(new GoTween(target, duration, config, Vector3.zero, 0));

    internal static GoTween Play(GoTween tween)
    {
        if (player == null || !Host.objects.Contains(player.gameObject))
            player = new GameObject("Go").AddComponent<Go>();
        player.tweens.Add(tween);
        return tween;
    }

    private void Update() => tweens.RemoveAll(t => !t.Advance(Time.deltaTime));
}

public class GoTweenConfig
{
    internal Vector3 end;
    internal bool relative, scales;
    internal GoEaseType ease;
    internal int iterations = 1;
    internal GoLoopType loop;

    public GoTweenConfig eulerAngles(Vector3 endValue, bool isRelative)
    {
        end = endValue;
        relative = isRelative;
        return this;
    }

    public GoTweenConfig scale(float endValue, bool isRelative)
    {
        scales = true;
        return eulerAngles(new Vector3(endValue, endValue, endValue), isRelative);
    }

    public GoTweenConfig setEaseType(GoEaseType easeType)
    {
        ease = easeType;
        return this;
    }

    public GoTweenConfig setIterations(int iterations, GoLoopType loopType)
    {
        this.iterations = iterations;
        loop = loopType;
        return this;
    }
}

// A tween of its config's property, or, with no config, a shake of the scale by up to the
// magnitude every frameMod frames.
public class GoTween
{
    readonly Transform target;
    readonly float duration;
    readonly GoTweenConfig config;
    readonly Vector3 start, end;
    readonly int frameMod;
    float elapsed;
    int frames;

    internal GoTween(Transform target, float duration, GoTweenConfig config, Vector3 magnitude, int frameMod)
    {
        this.target = target;
        this.duration = duration;
        this.config = config;
        this.frameMod = frameMod;
        start = config == null || config.scales ? target.localScale : target.eulerAngles;
        end = config == null ? magnitude : config.relative ? start + config.end : config.end;
    }

    // Moves the property by the eased share of the time gone; false once the tween is over.
    internal bool Advance(float dt)
    {
        elapsed += dt;
        if (config == null)
        {
            if (++frames % frameMod == 0)
                target.localScale = start + new Vector3(Random.Range(-end.x, end.x), Random.Range(-end.y, end.y), Random.Range(-end.z, end.z));
            if (elapsed >= duration) target.localScale = start;
            return elapsed < duration;
        }
        float share = Mathf.Min(elapsed, duration * config.iterations) / duration;
        int iteration = System.Math.Min((int)share, config.iterations - 1);
        float t = share - iteration;
        if (config.loop == GoLoopType.PingPong && iteration % 2 == 1) t = 1f - t;
        Vector3 value = start + (end - start) * Ease(config.ease, t);
        if (config.scales) target.localScale = value;
        else target.eulerAngles = value;
        return elapsed < duration * config.iterations;
    }

    static float Ease(GoEaseType ease, float t)
    {
        if (ease == GoEaseType.QuadInOut)
            return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
        float[] from = { 0f, 1.5f, 2.25f, 2.625f }, lift = { 0f, 0.75f, 0.9375f, 0.984375f };
        int part = t < 1f / 2.75f ? 0 : t < 2f / 2.75f ? 1 : t < 2.5f / 2.75f ? 2 : 3;
        t -= from[part] / 2.75f;
        return 7.5625f * t * t + lift[part];
    }
}

public static class GoKitTransformExtensions
{
    public static GoTween shake(this Transform transform, float duration, Vector3 shakeMagnitude, GoShakeType shakeType = GoShakeType.Scale, int frameMod = 1, bool useLocalProperties = false) =>
        Go.Play(new GoTween(transform, duration, null, shakeMagnitude, frameMod));
}
