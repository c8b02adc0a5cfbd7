// Plain stand-in for the Unity engine: only what the scripts and scenes call; no rendering or assets.
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// The cast means only a GameObject can be passed here, unlike Unity, where passing a component
    /// destroys just that component.
    /// </summary>
    public static void Destroy(Object obj, float t = 0) => Player.destroys.Add(((GameObject)obj, Player.time + t));
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    public readonly Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Player.objects.Add(this);
    }

    internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject Find(string name) => Player.objects.Find(o => o.name == name && o.activeInHierarchy);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
}

public class Transform : Component
{
    public Vector3 position, localScale = new(1, 1, 1);
    internal Transform parent;
    internal List<Transform> children = new();
    public Transform GetChild(int index) => children[index];

    /// <summary>
    /// The stub only records the link: the child keeps its own position and does not move with the
    /// parent, unlike Unity, where children follow their parent's transform.
    /// </summary>
    public void SetParent(Transform parent) => (this.parent = parent).children.Add(this);
}

public class MonoBehaviour : Component
{
    internal bool awake;

    internal void Send(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Collider2D : Component { public bool isTrigger; }

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new(1, 1);
    internal Vector2 Min => (Vector2)transform.position - size * 0.5f;
    internal Vector2 Max => (Vector2)transform.position + size * 0.5f;
    internal bool Overlaps(Vector2 min, Vector2 max) => Min.x < max.x && min.x < Max.x && Min.y < max.y && min.y < Max.y;
}

public class Rigidbody2D : Component { public Vector2 velocity; }

/// <summary>
/// SetBool ignores both arguments here, unlike Unity, which sets the animator parameter.
/// </summary>
public class Animator : Component { public void SetBool(string name, bool value) { } }

public class SpriteRenderer : Component { public bool enabled = true; }

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 up => new(0, 1);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static float Distance(Vector2 a, Vector2 b) => float.Hypot(a.x - b.x, a.y - b.y);

    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
    }

    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 down => new(0, -1, 0);
}

public static class Mathf
{
    public static float Abs(float f) => MathF.Abs(f);
    public static float Clamp(float value, float min, float max) => MathF.Min(MathF.Max(value, min), max);

    // A critically damped spring, solved exactly over one frame.
    public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
    {
        float omega = 2 / smoothTime, fade = MathF.Exp(-omega * Time.deltaTime);
        float change = current - target, pull = (currentVelocity + omega * change) * Time.deltaTime;
        currentVelocity = (currentVelocity - omega * pull) * fade;
        return target + (change + pull) * fade;
    }
}

public enum KeyCode { Space, Escape, X, C, LeftArrow, RightArrow }

public static class Input
{
    internal static HashSet<KeyCode> held = new(), down = new();
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    /// <summary>
    /// The axis name is ignored, so every axis reads the arrow keys, unlike Unity, which looks the
    /// name up in its input settings.
    /// </summary>
    public static float GetAxisRaw(string axisName) => (held.Contains(KeyCode.RightArrow) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) ? 1 : 0);
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new() { value = value };
}

public struct RaycastHit2D
{
    public Collider2D collider;
    public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
}

public static class Physics2D
{
    /// <summary>
    /// The stub tests the box around the swept circle and returns the first masked box overlapping
    /// it, which may be the caster's own, unlike Unity, which sweeps a circle and reports the
    /// nearest hit.
    /// </summary>
    public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
    {
        Vector2 end = origin + direction * distance;
        Vector2 min = new(MathF.Min(origin.x, end.x) - radius, MathF.Min(origin.y, end.y) - radius);
        Vector2 max = new(MathF.Max(origin.x, end.x) + radius, MathF.Max(origin.y, end.y) + radius);
        return new() { collider = Player.All<BoxCollider2D>().Find(b => (layerMask >> b.gameObject.layer & 1) != 0 && b.Overlaps(min, max)) };
    }
}

public static class Random
{
    static readonly System.Random random = new();
    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

/// <summary>
/// The step is fixed at 0.02 in every callback, unlike Unity, where Update sees the measured frame
/// time.
/// </summary>
public static class Time { public static float deltaTime => 0.02f; }

public static class Application { public static void Quit() => Player.quit = true; }

public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

public class SerializeField : Attribute { }

public static class Player
{
    internal static List<GameObject> objects = new();
    internal static List<(GameObject obj, float time)> destroys = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();
    internal static float time;
    internal static int pending;
    internal static bool quit;

    public static void Run(Action<int> loadScene, int scene, TextReader keys, TextWriter screen)
    {
        (pending, quit, Input.held) = (scene, false, new());
        for (string line; !quit && (line = keys.ReadLine()) != null;)
        {
            var held = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToHashSet();
            (Input.down, Input.held) = (held.Except(Input.held).ToHashSet(), held);
            if (pending >= 0)
            {
                objects.ToList().ForEach(Remove);
                destroys.Clear();
                touching.Clear();
                (scene, pending) = (pending, -1);
                loadScene(scene);
            }
            var fresh = All<MonoBehaviour>().FindAll(s => !s.awake);
            fresh.ForEach(s => { s.awake = true; s.Send("Awake"); });
            fresh.ForEach(s => s.Send("Start"));
            Send("FixedUpdate");
            Step();
            Send("Update");
            time += Time.deltaTime;
            destroys.FindAll(d => d.time <= time).ForEach(d => { destroys.Remove(d); Remove(d.obj); });
            screen.WriteLine($"scene {scene}: " + string.Join("; ", objects.Where(Shown).Select(Show)));
        }
        if (quit) screen.WriteLine("quit");
    }

    internal static List<T> All<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
    static void Send(string message) => All<MonoBehaviour>().ForEach(s => s.Send(message));
    static void Send(GameObject obj, string message, params object[] args) => obj.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Send(message, args));
    static bool Shown(GameObject o) => o.activeInHierarchy && o.components.Count > 1 && o.GetComponent<SpriteRenderer>()?.enabled != false;
    static string Show(GameObject o) => o.GetComponent<Text>()?.text ?? $"{o.name} ({o.transform.position.x:F2}, {o.transform.position.y:F2})";

    static void Remove(GameObject obj)
    {
        if (!objects.Remove(obj)) return;
        obj.transform.children.ForEach(c => Remove(c.gameObject));
        Send(obj, "OnDestroy");
    }

    static void Step()
    {
        var boxes = All<BoxCollider2D>();
        foreach (var body in All<Rigidbody2D>())
        {
            var (t, own) = (body.transform, body.GetComponent<BoxCollider2D>());
            float bottom = own?.Min.y ?? 0;
            body.velocity.y -= 9.81f * Time.deltaTime;
            t.position.x += body.velocity.x * Time.deltaTime;
            t.position.y += body.velocity.y * Time.deltaTime;
            if (own == null || own.isTrigger || body.velocity.y > 0) continue;
            var floor = boxes.Find(b => b != own && !b.isTrigger && b.Max.y <= bottom + 0.001f && b.Overlaps(own.Min, own.Max));
            if (floor == null) continue;
            t.position.y += floor.Max.y - own.Min.y;
            body.velocity.y = 0;
        }
        for (int i = 0; i < boxes.Count; i++)
            for (int j = i + 1; j < boxes.Count; j++)
            {
                var (a, b) = (boxes[i], boxes[j]);
                // Trigger messages fire for any overlapping pair with a trigger, unlike Unity,
                // which also requires a Rigidbody2D on one of the two objects.
                if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b.Min, b.Max)) touching.Remove((a, b));
                else if (touching.Add((a, b)))
                {
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            }
    }
}
