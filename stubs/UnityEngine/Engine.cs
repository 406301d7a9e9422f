// Stand-in for Unity's engine (UnityEngine): the player loop, messages, scenes and the host hooks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine;

public static class Engine
{
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<MonoBehaviour> behaviours = new();
    private static readonly List<Coroutine> coroutines = new();
    private static readonly Dictionary<string, Action> scenes = new();
    private static readonly Dictionary<(Type, string), MethodInfo> methods = new();
    private const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private static bool inFrame;
    private static string pendingScene;
    internal static string sceneName = "";

    public static bool RethrowExceptions { get; set; }
    public static IEnumerable<GameObject> Objects => Live().ToArray();
    internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed);
    public static void RegisterScene(string name, Action build) => scenes[name] = build;

    // One frame: Start for new behaviours, FixedUpdate, physics step, Update, coroutines, then a pending scene load.
    public static void Frame(int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            inFrame = true;
            try
            {
                Time.frameCount++;
                behaviours.RemoveAll(b => b.destroyed);
                for (MonoBehaviour[] todo; (todo = behaviours.Where(b => b.live && !b.started).ToArray()).Length > 0;)
                {
                    foreach (var b in todo.Where(b => b.live && !b.started))
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
                }
                // FixedUpdate runs exactly once per Frame here; Unity runs it as many times as
                // fixed steps fit into the elapsed time, which can be zero or several in one
                // frame.
                Broadcast("FixedUpdate");
                foreach (var rb in Live().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Rigidbody2D>()).ToArray())
                    rb.transform.position += (Vector3)(rb.velocity * Time.fixedDeltaTime);
                Broadcast("Update");
                StepCoroutines();
            }
            finally
            {
                inFrame = false;
            }
            if (pendingScene != null) Load(pendingScene);
        }
    }

    private static void Broadcast(string message)
    {
        foreach (var b in behaviours.Where(b => b.live && b.started).ToArray())
            if (b.live) Send(b, message);
    }

    // A tap: pointer down, up and click, each to the nearest ancestor-or-self that handles it (Button is a click handler).
    public static void Click(GameObject target)
    {
        if (!target || !target.activeInHierarchy)
        {
            Debug.LogWarning($"Click ignored: '{target?.name}' is not active");
            return;
        }
        var e = new PointerEventData { position = target.transform.position };
        EventSystem.current.SetSelectedGameObject(Handlers<Button>(target).FirstOrDefault()?.gameObject);
        foreach (var h in Handlers<IPointerDownHandler>(target)) Try(h, () => h.OnPointerDown(e));
        foreach (var h in Handlers<IPointerUpHandler>(target)) Try(h, () => h.OnPointerUp(e));
        foreach (var h in Handlers<IPointerClickHandler>(target)) Try(h, () => h.OnPointerClick(e));
    }

    private static T[] Handlers<T>(GameObject go)
    {
        for (var t = go.activeInHierarchy ? go.transform : null; t != null; t = t.parent)
        {
            var hs = t.gameObject.comps.Where(c => c is T && (!(c is Behaviour b) || b.enabled)).Cast<T>().ToArray();
            if (hs.Length > 0) return hs;
        }
        return Array.Empty<T>();
    }

    // Runs a handler or message; its exception is logged (play goes on) unless RethrowExceptions.
    private static bool Try(object target, Action action)
    {
        if (target is Component c && (c.destroyed || !c.gameObject.activeInHierarchy)) return false;
        try
        {
            action();
            return true;
        }
        catch (Exception ex)
        {
            ex = ex is TargetInvocationException t ? t.InnerException : ex;
            if (RethrowExceptions) ExceptionDispatchInfo.Capture(ex).Throw();
            Debug.LogException(ex);
            return false;
        }
    }

    public static void Hold(bool down)
    {
        Input.held = down;
    }

    // A physics contact: triggers if either collider is a trigger, else collisions; each side gets the other's.
    public static void Contact(GameObject a, GameObject b)
    {
        // No Rigidbody2D is needed here, and either object may lack a Collider2D, in which case
        // the other side gets a null collider; Unity sends these messages only for a contact
        // between two colliders with a Rigidbody2D on at least one of them.
        if (!a || !b || !a.activeInHierarchy || !b.activeInHierarchy) return;
        Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
        bool trigger = (ca && ca.isTrigger) || (cb && cb.isTrigger);
        foreach (var (go, other, col) in new[] { (a, b, cb), (b, a, ca) })
        {
            foreach (var c in go.comps.ToArray().Where(c => c.awoken && go.activeInHierarchy))
                Send(c, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? col : new Collision2D(other, col));
        }
    }

    public static void Quit()
    {
        foreach (var b in behaviours.ToArray().Where(b => b.awoken && b.gameObject.activeInHierarchy)) Send(b, "OnApplicationQuit");
    }

    // Destroys everything (kept objects too) and forgets scenes, time, input, selection, Social and played sounds.
    public static void Reset()
    {
        foreach (var g in objects.ToArray().Where(g => g.transform.parent == null)) Destroy(g);
        objects.Clear();
        behaviours.Clear();
        coroutines.Clear();
        scenes.Clear();
        pendingScene = null;
        sceneName = "";
        inFrame = Input.held = false;
        Time.frameCount = 0;
        Social.Reset();
        EventSystem.current.SetSelectedGameObject(null);
        AudioSource.Played.Clear();
    }

    // What Unity's serializer does for inspector values: sets instance fields, private ones and base classes' too.
    public static T Set<T>(T target, params (string field, object value)[] fields)
    {
        object boxed = target;
        foreach (var (name, value) in fields)
        {
            FieldInfo f = null;
            // Any instance field matches, public or private, marked SerializeField or not,
            // readonly too; Unity's serializer fills only public or SerializeField fields that are
            // not readonly.
            for (var t = boxed.GetType(); f == null && t != null; t = t.BaseType) f = t.GetField(name, Declared);
            if (f == null) throw new ArgumentException($"Engine.Set: {boxed.GetType().Name} has no field '{name}'");
            f.SetValue(boxed, value);
        }
        return (T)boxed;
    }

    internal static void LoadScene(string name)
    {
        if (!scenes.ContainsKey(name)) throw new ArgumentException($"Scene '{name}' couldn't be loaded: not registered with Engine.RegisterScene");
        if (inFrame) pendingScene = name;
        else Load(name);
    }

    private static void Load(string name)
    {
        pendingScene = null;
        foreach (var g in objects.ToArray().Where(g => g.transform.parent == null && !g.keep)) Destroy(g);
        sceneName = name;
        scenes[name]();
    }

    // Sends a message to a live MonoBehaviour: the most-derived method of that name, private and base classes' too.
    internal static void Send(Component c, string message, object arg = null)
    {
        if (!(c is MonoBehaviour mb) || c.destroyed) return;
        var key = (c.GetType(), message);
        if (!methods.TryGetValue(key, out var m))
        {
            for (var t = key.Item1; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(Declared).FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition);
            methods[key] = m;
        }
        object result = null;
        // Any message whose method returns an IEnumerator is run as a coroutine here, Awake
        // included; Unity does this for Start and the collision and trigger messages, but Awake
        // cannot be a coroutine there.
        if (m != null && Try(null, () => result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null)) && result is IEnumerator e)
            mb.StartCoroutine(e);
    }

    // Depth-first; without all, inactive objects and their subtrees are left out.
    internal static List<GameObject> Tree(GameObject root, bool all)
    {
        var list = new List<GameObject>();
        void Add(GameObject g)
        {
            if (!all && !g.activeInHierarchy) return;
            list.Add(g);
            foreach (var t in g.transform.children.ToArray()) Add(t.gameObject);
        }
        Add(root);
        return list;
    }

    // Awake once, then OnEnable, for a component whose object is active in hierarchy.
    internal static void Wake(Component c)
    {
        if (c.destroyed || !c.gameObject.activeInHierarchy) return;
        if (!c.awoken)
        {
            c.awoken = true;
            Send(c, "Awake");
        }
        if (c is Behaviour b && b.enabled && !b.live && !c.destroyed && c.gameObject.activeInHierarchy)
        {
            b.live = true;
            Send(c, "OnEnable");
        }
    }

    internal static void Disable(Behaviour b)
    {
        if (!b.live) return;
        b.live = false;
        Send(b, "OnDisable");
    }

    // After an object's activeInHierarchy may have changed (SetActive, SetParent, Instantiate).
    internal static void Changed(GameObject go, bool was)
    {
        bool now = go.activeInHierarchy;
        if (now == was) return;
        // The whole subtree is active before the first Awake runs.
        foreach (var c in Tree(go, !now).SelectMany(g => g.comps).ToArray())
        {
            if (now) Wake(c);
            else if (!c.gameObject.activeInHierarchy) Finish(c, false);
        }
    }

    /// <summary>
    /// Destruction happens at once, OnDisable and OnDestroy included, as with Unity's
    /// DestroyImmediate; Unity's Object.Destroy waits until the end of the current frame's update.
    /// </summary>
    internal static void Destroy(GameObject go)
    {
        if (go is null || go.destroyed || go.dying) return;
        var tree = Tree(go, true);
        tree.ForEach(g => g.dying = true);
        foreach (var c in tree.SelectMany(g => g.comps).ToArray()) Finish(c, true);
        go.transform.Link(null);
        tree.ForEach(g => g.destroyed = true);
        objects.RemoveAll(g => g.destroyed);
    }

    internal static void Destroy(Component c)
    {
        if (c is null || c.destroyed) return;
        if (c is Transform)
        {
            Debug.LogError("Destroying the Transform component is not allowed.");
            return;
        }
        Finish(c, true);
        c.gameObject.comps.Remove(c);
    }

    // Deactivation or destruction: coroutines stop, OnDisable, and OnDestroy if it ever woke.
    private static void Finish(Component c, bool destroy)
    {
        if (c is MonoBehaviour m) StopCoroutines(m);
        if (c is Behaviour b) Disable(b);
        if (!destroy) return;
        if (c.awoken) Send(c, "OnDestroy");
        c.destroyed = true;
    }

    // A deep copy: components' fields are copied shallowly (references are not remapped to the copies).
    internal static T Instantiate<T>(T original) where T : Object
    {
        // Unity, by contrast, points fields that reference objects inside the copied hierarchy at
        // their copies.
        var src = original as GameObject ?? (original as Component)?.gameObject;
        if (src is null) return (T)original.Copy();
        var map = new Dictionary<Object, Object>();
        var clone = Clone(src, null, map);
        clone.name = src.name + "(Clone)";
        Changed(clone, false);
        return (T)map[original];
    }

    private static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
    {
        var g = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
        g.tag = src.tag;
        g.active = src.active;
        g.transform.Link(parent);
        g.transform.localPosition = src.transform.localPosition;
        g.transform.localScale = src.transform.localScale;
        map[src] = g;
        map[src.transform] = g.transform;
        foreach (var c in src.comps.Where(c => !(c is Transform)))
        {
            var k = (Component)c.Copy();
            k.gameObject = g;
            k.awoken = false;
            if (k is Behaviour b) b.live = false;
            if (k is MonoBehaviour m)
            {
                m.started = false;
                behaviours.Add(m);
            }
            k.Cloned();
            g.comps.Add(k);
            map[c] = k;
        }
        foreach (var t in src.transform.children.ToArray()) Clone(t.gameObject, g.transform, map);
        return g;
    }

    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine == null || owner.destroyed || !owner.gameObject.activeInHierarchy)
        {
            Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive (or the routine is null)!");
            return null;
        }
        var c = new Coroutine { owner = owner };
        c.stack.Push(routine);
        coroutines.Add(c);
        Step(c);
        return c;
    }

    internal static void StopCoroutines(MonoBehaviour owner)
    {
        foreach (var c in coroutines.Where(c => ReferenceEquals(c.owner, owner))) c.done = true;
    }

    // Runs a coroutine up to its next yield; a yielded enumerator runs nested, on the same steps.
    private static void Step(Coroutine c)
    {
        c.frame = Time.frameCount;
        while (!c.done)
        {
            var top = c.stack.Peek();
            bool more = false;
            if (!Try(null, () => more = top.MoveNext())) c.done = true;
            if (c.done) return;
            if (!more)
            {
                c.stack.Pop();
                c.done = c.stack.Count == 0;
            }
            else if ((c.wait = top.Current) is IEnumerator nested) c.stack.Push(nested);
            else
            {
                if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
                return;
            }
        }
    }

    // Passes until none moves, so one waiting for a coroutine that ended this frame resumes this frame.
    private static void StepCoroutines()
    {
        for (bool moved = true; moved;)
        {
            moved = false;
            foreach (var c in coroutines.ToArray().Where(c => !c.done && c.frame != Time.frameCount))
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (!(c.wait is WaitForSeconds && Time.time + 1e-4f < c.until) && !(c.wait is Coroutine w && !w.done))
                {
                    Step(c);
                    moved = true;
                }
            }
        }
        coroutines.RemoveAll(c => c.done);
    }
}
