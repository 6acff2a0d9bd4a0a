// A plain stand-in for the Unity engine.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
global using LayerMask = int;
global using Mathf = System.Math;
global using RaycastHit = (System.Numerics.Vector3 point, float distance);
using System.Numerics;
using System.Reflection;

namespace UnityEngine;

public static class UnityMaths
{
  const float Degrees = MathF.PI / 180;
  extension(Vector3) { public static Vector3 up => Vector3.UnitY; }
  extension(Quaternion rotation)
  {
    public static Quaternion identity => Quaternion.Identity;
    public static Quaternion Euler(float x, float y, float z) => Quaternion.CreateFromYawPitchRoll(y * Degrees, x * Degrees, z * Degrees);
    public static Quaternion Euler(Vector3 angles) => Quaternion.Euler(angles.X, angles.Y, angles.Z);
    public Vector3 eulerAngles => Angles(Matrix4x4.CreateFromQuaternion(rotation));
    public static Vector3 operator *(Quaternion turn, Vector3 point) => Vector3.Transform(point, turn);
  }
  static Vector3 Angles(Matrix4x4 turn) => new Vector3(MathF.Asin(-turn.M32), MathF.Atan2(turn.M31, turn.M33), MathF.Atan2(turn.M12, turn.M22)) / Degrees;
}

public class Object
{
  static float time;
  float? destroyTime;
  public static implicit operator bool(Object target) => target != null && !(target.destroyTime < time);
  public static void Destroy(Object target, float t = 0) => target?.destroyTime = time + t;
  public static IEnumerable<T> FindObjectsOfType<T>() => GameObject.scene.Where(o => o).SelectMany(o => o.components).OfType<T>();

  public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
    GameObject copy = new() { components = [.. original.components.Select(c => (Component)c.MemberwiseClone())] };
    copy.components.ForEach(component => component.gameObject = copy);
    (copy.transform.position, copy.transform.rotation) = (position, rotation);
    return copy;
  }

  public static void PlayFrame() {
    foreach (string method in "Start FixedUpdate Update LateUpdate".Split())
      foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>().Where(b => method != "Start" || time == 0).ToList())
        behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    foreach (Rigidbody body in FindObjectsOfType<Rigidbody>())
      body.transform.position += body.velocity * 0.02f;
    time += 0.02f;
  }
}

public class GameObject : Object
{
  public static List<GameObject> scene = [];
  public List<Component> components = [];
  public int layer;
  public Transform transform => GetComponent<Transform>();
  public GameObject() => scene.Add(AddComponent<Transform>().gameObject);
  public T GetComponent<T>() => components.Where(c => c).OfType<T>().FirstOrDefault();

  public T AddComponent<T>() where T : Component, new() {
    T component = new() { gameObject = this };
    components.Add(component);
    return component;
  }
}

public class Component : Object
{
  public GameObject gameObject;
  public Transform transform => gameObject.transform;
  public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
  public Transform parent;
  public Quaternion localRotation = Quaternion.Identity;
  Vector3 localPosition;
  public Vector3 forward => rotation * Vector3.UnitZ;
  public Vector3 right => rotation * Vector3.UnitX;
  public Vector3 position {
    get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
    set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
  }
  public Quaternion rotation {
    get => (parent?.rotation ?? Quaternion.Identity) * localRotation;
    set => localRotation = Quaternion.Inverse(parent?.rotation ?? Quaternion.Identity) * value;
  }
}

/// <summary>
/// This stub takes the first camera found and throws if there is none, unlike Unity, which looks
/// for the MainCamera tag and gives null.
/// </summary>
public class Camera : Component { public static Camera main => FindObjectsOfType<Camera>().First(); }

public enum ForceMode { Impulse, VelocityChange }

public class Rigidbody : Component
{
  public Vector3 velocity;
  /// <summary>
  /// This stub ignores mode and mass and always adds the force straight to velocity. Unity does
  /// that only for VelocityChange and divides an Impulse by the body's mass.
  /// </summary>
  public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
}

public class SpringJoint : Component
{
  public bool autoConfigureConnectedAnchor;
  public Vector3 connectedAnchor;
  public float maxDistance, minDistance, spring, damper, massScale;
}

public class LineRenderer : Component
{
  public Vector3[] positions = new Vector3[2];
  public void SetPosition(int index, Vector3 position) => positions[index] = position;
}

public class SphereCollider : Component { public float radius; }

public static class Physics
{
  /// <summary>
  /// Only sphere colliders are tested, and direction is taken as unit length. Unity tests every
  /// collider type and normalizes direction.
  /// </summary>
  public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask = -1) {
    float nearest = float.PositiveInfinity;
    foreach (SphereCollider sphere in Object.FindObjectsOfType<SphereCollider>()) {
      Vector3 toCenter = sphere.transform.position - origin;
      // On a miss, NaN fails every comparison.
      float along = Vector3.Dot(toCenter, direction), distance = along - MathF.Sqrt(sphere.radius * sphere.radius - toCenter.LengthSquared() + along * along);
      if ((layerMask >> sphere.gameObject.layer & 1) == 1 && distance >= 0 && distance <= Math.Min(nearest, maxDistance)) nearest = distance;
    }
    hit = (origin + direction * nearest, nearest);
    return nearest <= maxDistance;
  }
}

/// <summary>
/// This is fixed at 0.02 here, unlike Unity, where deltaTime is the measured length of each frame.
/// </summary>
public static class Time { public const float deltaTime = 0.02f; }

public enum KeyCode { Space, LeftShift }

public static class Input
{
  public static string[] frame = [];
  public static bool GetKeyDown(KeyCode key) => frame.Contains(key.ToString());
  public static bool GetMouseButtonDown(int button) => frame.Contains("Mouse" + button);
  public static bool GetMouseButtonUp(int button) => frame.Contains("Mouse" + button + "Up");
  public static float GetAxis(string axis) => frame.Select(item => item.Split('=')).Sum(pair => pair[0] == axis ? float.Parse(pair[1]) : 0);
  public static float GetAxisRaw(string axis) => GetAxis(axis);
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
  public static CursorLockMode lockState;
  public static bool visible;
}
