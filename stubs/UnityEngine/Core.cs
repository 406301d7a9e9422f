// Stand-in for Unity's engine (UnityEngine): objects, game objects, components, transforms and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; }

    // Unity's "fake null": a destroyed object equals null.
    public static bool operator ==(Object a, Object b)
    {
        bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
        return an || bn ? an && bn : ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
    /// <summary>
    /// Unity's Equals compares as == does, so a destroyed object equals null there; this stub
    /// compares references only, so it does not.
    /// </summary>
    public override bool Equals(object other) => ReferenceEquals(this, other);
    public override int GetHashCode() => base.GetHashCode();
    /// <summary>
    /// Unity prints the namespace-qualified type name here; this stub prints only the short type
    /// name.
    /// </summary>
    public override string ToString() => $"{name} ({GetType().Name})";
    internal Object Copy() => (Object)MemberwiseClone();

    public static T Instantiate<T>(T original) where T : Object => Engine.Instantiate(original);

    public static void Destroy(Object obj)
    {
        if (obj is GameObject g) Engine.Destroy(g);
        else if (obj is Component c) Engine.Destroy(c);
        else if (!(obj is null)) obj.destroyed = true;
    }

    public static void DontDestroyOnLoad(Object target)
    {
        var t = (target as GameObject ?? (target as Component)?.gameObject)?.transform;
        while (t?.parent != null) t = t.parent;
        if (t != null) t.gameObject.keep = true;
    }

    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
        Engine.Live().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.comps.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
}

public sealed class GameObject : Object
{
    internal readonly List<Component> comps = new();
    internal bool active = true, keep, dying;

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
        transform.gameObject = this;
        comps.Add(transform);
        Engine.objects.Add(this);
        foreach (var t in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
    }

    public Transform transform { get; }
    public string tag { get; set; } = "Untagged";
    public bool activeSelf => active;
    public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public bool CompareTag(string tag) => this.tag == tag;

    public void SetActive(bool value)
    {
        if (active == value || destroyed) return;
        bool was = activeInHierarchy;
        active = value;
        Engine.Changed(this, was);
    }

    public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Engine.Tree(this, includeInactive).SelectMany(g => g.comps.OfType<T>()).ToArray();
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    internal Component AddComponent(Type type)
    {
        var c = (Component)Activator.CreateInstance(type, true);
        c.gameObject = this;
        comps.Add(c);
        if (c is MonoBehaviour m) Engine.behaviours.Add(m);
        Engine.Wake(c);
        return c;
    }

    /// <summary>
    /// Matches the exact name only; Unity's Find also takes a path such as "Parent/Child".
    /// </summary>
    public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
}

public class Component : Object
{
    internal bool awoken;

    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

    // Called on the fresh copy Instantiate makes, to unshare what must not be shared.
    internal virtual void Cloned()
    {
    }
}

public class Behaviour : Component
{
    private bool on = true;
    internal bool live; // OnEnable ran and OnDisable has not since

    public bool enabled
    {
        get => on;
        set
        {
            if (on == value) return;
            on = value;
            if (value) Engine.Wake(this);
            else Engine.Disable(this);
        }
    }
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

    public void StopAllCoroutines() => Engine.StopCoroutines(this);
}

// Positions only: position = parent.position + localPosition (no rotation or scale math).
public class Transform : Component
{
    private Transform up;
    internal readonly List<Transform> children = new();

    public Vector3 localPosition { get; set; }
    public Vector3 localScale { get; set; } = Vector3.one;

    public Vector3 position
    {
        get => up == null ? localPosition : up.position + localPosition;
        set => localPosition = up == null ? value : value - up.position;
    }

    public Transform parent { get => up; set => SetParent(value); }

    /// <summary>
    /// A root object, having no parent, keeps its place in this stub, while Unity moves a root to
    /// the end of the scene's root list.
    /// </summary>
    public void SetAsLastSibling()
    {
        if (up != null && up.children.Remove(this)) up.children.Add(this);
    }

    public void SetParent(Transform parent, bool worldPositionStays = true)
    {
        bool was = gameObject.activeInHierarchy;
        var pos = position;
        Link(parent);
        if (worldPositionStays) position = pos;
        Engine.Changed(gameObject, was);
    }

    internal void Link(Transform parent)
    {
        up?.children.Remove(this);
        up = parent;
        parent?.children.Add(this);
    }
}

public class RectTransform : Transform
{
    /// <summary>
    /// Here this is just the x and y of localPosition; in Unity it is the pivot's offset from the
    /// anchor point.
    /// </summary>
    public Vector2 anchoredPosition
    {
        get => localPosition;
        set => localPosition = new Vector3(value.x, value.y, localPosition.z);
    }
}

public class YieldInstruction
{
}

public sealed class WaitForSeconds : YieldInstruction
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public sealed class Coroutine : YieldInstruction
{
    internal MonoBehaviour owner;
    internal readonly Stack<IEnumerator> stack = new();
    internal object wait;
    internal float until;
    internal int frame;
    internal bool done;

    internal Coroutine()
    {
    }
}
