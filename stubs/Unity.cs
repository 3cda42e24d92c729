// A plain stand-in for the Unity engine: only what src/ and example/ call.
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 up => new Vector2(0f, 1f);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Color
{
    public float r, g, b, a;
    public static Color red => new Color { r = 1f, a = 1f };
    public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

/// <summary>
/// Fixed at 0.02 s in this stub, where Unity reports each frame's real duration.
/// </summary>
public static class Time { public static float deltaTime => 0.02f; }

public class GameObject
{
    internal static readonly List<Component> Components = new();
    public int layer;
    public Transform transform;
    public GameObject() { transform = AddComponent<Transform>(); }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; Components.Add(c); return c; }
    public T GetComponent<T>() where T : Component => Components.OfType<T>().FirstOrDefault(c => c.gameObject == this);
    public void SendMessage(string name, object value = null)
    {
        // Calls the method on every component of this object, public or not. A name that no
        // component has does nothing here, where Unity logs an error by default.
        foreach (var c in Components.Where(c => c.gameObject == this))
            c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    public static implicit operator bool(Component c) => c is not null;
}

public class Transform : Component { public Vector3 position; }
public class MonoBehaviour : Component { }
public class SpriteRenderer : Component { public bool flipX; }
public class Collider2D : Component { }

public class Animator : Component
{
    private readonly Dictionary<int, object> _parameters = new();
    public static int StringToHash(string name) => name.GetHashCode();
    public void SetTrigger(int id) => _parameters[id] = true;
    public void SetBool(int id, bool value) => _parameters[id] = value;
    public void SetFloat(int id, float value) => _parameters[id] = value;
    public bool GetBool(string name) => _parameters.GetValueOrDefault(StringToHash(name)) is true;
    public float GetFloat(string name) => _parameters.GetValueOrDefault(StringToHash(name)) is float f ? f : 0f;
}

public enum ForceMode2D { Impulse }

public class Rigidbody2D : Component
{
    public Vector2 linearVelocity;
    public void AddForce(Vector2 force, ForceMode2D mode) => linearVelocity += force;
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
}

public static class Physics2D
{
    public static Vector2 gravity = new Vector2(0f, -9.81f);

    /// <summary>
    /// Ignores x and the collider's shape: any collider on the mask counts once the circle's bottom
    /// is at or below its y, unlike Unity, which tests real overlap.
    /// </summary>
    public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
        GameObject.Components.OfType<Collider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && point.y - radius <= c.transform.position.y);

    // Gravity, then motion; a body that falls into a collider, an endless floor at its height, stops on it.
    public static void Simulate(float step)
    {
        foreach (var body in GameObject.Components.OfType<Rigidbody2D>())
        {
            body.linearVelocity += gravity * step;
            Vector3 from = body.transform.position;
            body.transform.position = new Vector3(from.x + body.linearVelocity.x * step, from.y + body.linearVelocity.y * step, from.z);
            foreach (float floor in GameObject.Components.OfType<Collider2D>().Select(c => c.transform.position.y))
            {
                if (from.y >= floor && body.transform.position.y < floor)
                {
                    body.transform.position.y = floor;
                    body.linearVelocity.y = 0f;
                }
            }
        }
    }
}

public static class Gizmos
{
    public static Color color;
    public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine(FormattableString.Invariant($"wire sphere at {center}, radius {radius}, {color}"));
}
