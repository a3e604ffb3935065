// Stand-in for the Unity engine: a plain scene, input, GUI, audio, physics and level state that the example's frame loop drives.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        // Destroy only queues; the frame loop marks the object destroyed at the end of the frame.
        public static readonly List<Object> destroyQueue = new List<Object>();
        public string name;
        public bool destroyed;
        public static void Destroy(Object obj) => destroyQueue.Add(obj);
        /// <summary>
        /// Copies only the components, each memberwise, and ignores the rotation and the original's
        /// active state, unlike Unity, whose clone takes the given rotation and the original's
        /// active state; fields holding references stay shared with the prefab.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            GameObject prefab = (GameObject)(Object)original;
            GameObject copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
            copy.components.Clear();
            foreach (Component component in prefab.components) {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.position = position;
            return (T)(Object)copy;
        }
        static bool Alive(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;
        public static bool operator ==(Object lhs, Object rhs) => Alive(lhs) || Alive(rhs) ? ReferenceEquals(lhs, rhs) : true;
        public static bool operator !=(Object lhs, Object rhs) => !(lhs == rhs);
        public static implicit operator bool(Object obj) => Alive(obj);
    }

    public class GameObject : Object {
        // The live objects; a prefab is a GameObject taken out of this list.
        public static readonly List<GameObject> scene = new List<GameObject>();
        public readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }
        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(component => component.GetType().Name == type);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => scene.FirstOrDefault(found => found.activeSelf && found.name == name);
        /// <summary>
        /// An unknown tag gives null here, unlike Unity, which throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(found => found.activeSelf && found.tag == tag);
        /// <summary>
        /// A message that no component handles is silently dropped, unlike Unity's default, which
        /// logs an error for a missing receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null) {
            foreach (Component component in components.ToList()) {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (method != null) method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component {}
    public class Collider : Component {}
    public class Light : Component {}
    public class GUIText : Component {
        public string text;
        public Color color = Color.white;
    }
    public class TextMesh : Component {
        public string text;
    }

    public class Transform : Component {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);
        public Vector3 right => new Vector3(forward.z, 0, -forward.x).normalized;
    }

    public class AudioClip : Object {
        public float length;
    }

    public class AudioSource : Component {
        public AudioClip clip;
        float playingUntil;
        public bool isPlaying => Time.time < playingUntil;
        public void Play() => PlayOneShot(clip);
        public void PlayOneShot(AudioClip clip) => playingUntil = System.Math.Max(playingUntil, Time.time + clip.length);
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public float magnitude => (float)System.Math.Sqrt(Dot(this, this));
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
        public static float Dot(Vector3 lhs, Vector3 rhs) => lhs.x * rhs.x + lhs.y * rhs.y + lhs.z * rhs.z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color magenta => new Color(1, 0, 1, 1);
    }

    // Nothing is laid out: where a label or button goes is not kept.
    public struct Rect {
        public Rect(float x, float y, float width, float height) {}
    }

    public class GUIStyle {}

    public static class GUI {
        // What OnGUI drew this frame, and the button text the example clicks in it.
        public static readonly List<string> drawn = new List<string>();
        public static string clicked;
        public static void Label(Rect position, string text) => drawn.Add(text);
        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(text);
        public static bool Button(Rect position, string text) {
            drawn.Add("[" + text + "]");
            return text == clicked;
        }
    }

    public static class Screen {
        public static int width = 800;
        public static int height = 600;
        public static bool lockCursor = true;
    }

    public enum KeyCode { None, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Escape }

    public static class Input {
        // Set by the example for one frame.
        public static bool mouseButtonUp;
        public static KeyCode keyDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseButtonUp;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        /// <summary>
        /// True only for the key pressed this frame, unlike Unity, where GetKey stays true every
        /// frame the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => key == keyDown;
    }

    public static class Time {
        /// <summary>
        /// Fixed at 1/60 second, unlike Unity's per-frame value, so sixty frames always make one
        /// second.
        /// </summary>
        public static readonly float deltaTime = 1f / 60;
        public static float time;
        public static float timeSinceLevelLoad;
    }

    public static class Mathf {
        public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0, 1);
    }

    public static class Random {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Application {
        public static int loadedLevel;
        // The level asked for this frame, built by the example at the end of it; -1 for none.
        public static int levelToLoad = -1;
        public static void LoadLevel(int index) => levelToLoad = index;
    }

    public static class PlayerPrefs {
        /// <summary>
        /// Kept in memory only, unlike Unity, which saves PlayerPrefs between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object value) ? (string)value : "";
        public static void SetFloat(string key, float value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out object value) ? (float)value : 0;
    }

    public struct RaycastHit {
        public Collider collider;
    }

    public static class Physics {
        // Every collider is a sphere of radius 1 around its object; one that holds the origin is skipped.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            direction = direction.normalized;
            foreach (GameObject found in GameObject.scene.Where(found => found.activeSelf)) {
                Collider collider = found.GetComponent<Collider>();
                Vector3 toCentre = found.transform.position - origin;
                float along = Vector3.Dot(toCentre, direction);
                float apart = Vector3.Dot(toCentre, toCentre) - along * along;
                if (collider == null || toCentre.magnitude < 1 || along < 0 || apart > 1) continue;
                float distance = along - (float)System.Math.Sqrt(1 - apart);
                if (distance > nearest) continue;
                nearest = distance;
                hitInfo.collider = collider;
            }
            return hitInfo.collider != null;
        }
    }
}
