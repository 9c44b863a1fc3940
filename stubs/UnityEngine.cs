// Stands in for the Unity engine: nothing is drawn, and its one surface is a floor at height 0.
global using Vector2 = System.Numerics.Vector2;
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class UnityNames
{
    extension(Vector3 v)
    {
        public static Vector3 zero => Vector3.Zero;
        public static Vector3 one => Vector3.One;
        public static Vector3 down => -Vector3.UnitY;
        public Vector3 normalized => Vector3.Normalize(v);
    }
    extension(Quaternion) { public static Quaternion LookRotation(Vector3 forward) =>
        Quaternion.Normalize(new(Vector3.Cross(Vector3.UnitZ, forward), forward.Length() + forward.Z)); }
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color clear => new(0, 0, 0, 0);
    public static Color white => new(1, 1, 1, 1);
}

public static class Random
{
    static System.Random random = new();
    public static float Range(float min, float max) => min + (max - min) * random.Next(16777217) / 16777216f;
    public static int Range(int min, int max) => random.Next(min, max);
    public static Vector3 insideUnitSphere { get {
        Vector3 point;
        do point = new(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (point.LengthSquared() > 1);
        return point;
    } }
}

public class Object
{
    protected static System.Collections.Generic.List<Component> live = [];
    public static void Destroy(Component component) => live.Remove(component);
    public static T[] FindObjectsOfType<T>() => [.. live.OfType<T>()];
}

public class GameObject : Object
{
    public Transform transform;
    public GameObject() => transform = AddComponent<Transform>();
    public T GetComponent<T>() where T : Component => (T)live.Find(c => c is T && c.gameObject == this);
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new() { gameObject = this };
        live.Add(component);
        typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        return component;
    }
    public static GameObject CreatePrimitive(PrimitiveType type) =>
        new GameObject().AddComponent<Collider>().gameObject.AddComponent<MeshRenderer>().gameObject;
}
public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}
public class MonoBehaviour : Component;
public class Collider : Component;
public class MeshRenderer : Component { public Material material; }
public class Transform : Component
{
    public Vector3 position, localScale;
    public Quaternion rotation;
    /// <summary>
    /// Does nothing in this stub, unlike Unity, which rotates the transform.
    /// </summary>
    public void Rotate(float x, float y, float z) { }
}
public class Material(Shader shader) { public Texture2D mainTexture; public Color color; }
/// <summary>
/// Any name gives a new Shader in this stub, unlike Unity, which returns null for a shader it
/// cannot find.
/// </summary>
public class Shader { public static Shader Find(string name) => new(); }
public class Texture2D(int width, int height)
{
    public Color[,] pixels = new Color[width, height];
    public void SetPixel(int x, int y, Color color) => pixels[x, y] = color;
    public void Apply() { }
}
public enum PrimitiveType { Quad }
public enum QueryTriggerInteraction { Ignore }
public struct RaycastHit { public Vector3 point, normal; }
public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction query)
    {
        // The ground is only the plane y = 0 here, and layerMask and query are ignored, unlike
        // Unity, which casts against the scene's colliders; for example, from height 6 straight
        // down the distance is 6.
        float distance = -origin.Y / direction.normalized.Y;
        hitInfo = new() { point = origin + direction.normalized * distance, normal = Vector3.UnitY };
        return distance >= 0 && distance <= maxDistance;
    }
}
