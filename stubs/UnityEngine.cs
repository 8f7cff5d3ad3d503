// A plain stand-in for the Unity engine, which can't run here: only the members that the scripts in
// src/ call, plus the state that the engine's part (example/Program.cs) needs to drive them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using N = System.Numerics;

namespace UnityEngine
{
    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Q, W }

    public static class Input
    {
        // The keys held in this frame and in the frame before.
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 right => new Vector2(1, 0);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        /// <summary>
        /// Unlike Unity, whose == counts nearly equal vectors as equal, this stub compares both
        /// coordinates exactly.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public override bool Equals(object other) => other is Vector2 v && this == v;
        public override int GetHashCode() => (x, y).GetHashCode();
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);

        internal N.Vector3 Numerics => new N.Vector3(x, y, z);
    }

    public struct Quaternion
    {
        public N.Quaternion value;
        public Quaternion(N.Quaternion value) { this.value = value; }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.value * b.value);

        // The shortest turn that takes the direction from onto the direction to.
        public static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            N.Vector3 f = N.Vector3.Normalize(from.Numerics), t = N.Vector3.Normalize(to.Numerics);
            N.Vector3 axis = N.Vector3.Cross(f, t);
            // For opposite directions the cross product and the scalar part are both zero, so
            // normalizing gives NaN components in this stub, where Unity returns a half turn.
            return new Quaternion(N.Quaternion.Normalize(new N.Quaternion(axis, 1 + N.Vector3.Dot(f, t))));
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(N.Quaternion.Identity);

        // Turns by the eulers in degrees about the transform's own axes: z first, then x, then y.
        public void Rotate(Vector3 eulers)
        {
            float rad = System.MathF.PI / 180;
            rotation = rotation * new Quaternion(N.Quaternion.CreateFromYawPitchRoll(eulers.y * rad, eulers.x * rad, eulers.z * rad));
        }
    }

    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        // Added up until the physics step applies it.
        public Vector2 force;
        public void AddForce(Vector2 force) => this.force = this.force + force;
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Component
    {
        // Coroutines waiting at a yield, for the engine's part to resume.
        public List<IEnumerator> coroutines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add(routine);
        }

        /// <summary>
        /// Unlike Unity, which copies the original with all its components, this stub makes a blank
        /// object that only takes the original's name with "(Clone)" added, the position and the
        /// rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The current scene's objects, and the scene a script asked for, loaded after the frame.
        public static List<GameObject> objects = new List<GameObject>();
        public static string requested;

        public static void LoadScene(string sceneName) => requested = sceneName;
    }
}
