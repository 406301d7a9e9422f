// Stand-in for Unity's engine (UnityEngine): 2D bodies and colliders, camera, sprites and audio (no physics solver, no rendering, no sound).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// No gravity, drag or collision response acts on the body; a default dynamic Unity Rigidbody2D is
/// pulled by gravity and stopped by colliders.
/// </summary>
public class Rigidbody2D : Component
{
    // Engine.Frame's fixed step moves the transform by velocity * fixedDeltaTime.
    public Vector2 velocity;
}

public class Collider2D : Behaviour
{
    public bool isTrigger;

    public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = Vector2.one;

    public override Bounds bounds
    {
        get
        {
            float sx = 1f, sy = 1f;
            for (var t = transform; t != null; t = t.parent)
            {
                sx *= t.localScale.x;
                sy *= t.localScale.y;
            }
            // The box ignores rotation and offset and centres on the transform; Unity's bounds
            // enclose the rotated, offset collider.
            return new Bounds(transform.position, new Vector3(Mathf.Abs(size.x * sx), Mathf.Abs(size.y * sy)));
        }
    }
}

public class Collision2D
{
    internal Collision2D(GameObject other, Collider2D collider)
    {
        gameObject = other;
        this.collider = collider;
    }

    public GameObject gameObject { get; }

    public Collider2D collider { get; }
}

public class Camera : Behaviour
{
    public float orthographicSize = 5f;

    public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        float w = Screen.width, h = Screen.height;
        var d = position - transform.position;
        return new Vector3(d.x / (orthographicSize * w / h) * (w / 2f) + w / 2f, d.y / orthographicSize * (h / 2f) + h / 2f, d.z);
    }
}

public class SpriteRenderer : Component
{
    public Color color = Color.white;
    public Sprite sprite;
}

public class Sprite : Object
{
    internal Sprite()
    {
    }

    // Blank placeholder art.
    public static Sprite Create(string name) => new Sprite { name = name };
}

public class AudioClip : Object
{
    internal AudioClip()
    {
    }

    public float length { get; private set; }

    public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
    {
        return new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
    }
}

public class AudioSource : Behaviour
{
    public static readonly List<string> Played = new();
    public void PlayOneShot(AudioClip clip)
    {
        if (!enabled || !gameObject.activeInHierarchy)
            Debug.LogWarning("Can not play a disabled audio source");
        else if (clip != null)
            Played.Add(clip.name);
    }
}
