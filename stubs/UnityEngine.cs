// A plain stand-in for the Unity engine: only what src/ and host/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object { public string name; }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        List<Component> components = new();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) => (this.name, transform) = (name, AddComponent<Transform>());

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles;
        /// <summary>
        /// Angles accumulate unwrapped here, so -100 stays -100; Unity reports eulerAngles within 0
        /// to 360.
        /// </summary>
        public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    }

    public struct Color
    {
        public float a;
        /// <summary>
        /// r, g and b are dropped here, while Unity's Color keeps all four channels.
        /// </summary>
        public Color(float r, float g, float b, float a) => this.a = a;
    }

    public class Camera : Component { }
    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }
    public class SpriteRenderer : Component { public Sprite sprite; public Color color; }

    public class Animator : Component { public string state; public void Play(string stateName) => state = stateName; }

    public class AudioSource : Component
    {
        public bool mute;
        public void PlayOneShot(AudioClip clip)
        {
            if (!mute) Console.WriteLine("sound: " + clip.name);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Every frame is a fixed 1/60 s scaled by timeScale, not Unity's measured frame time.
        /// </summary>
        public static float deltaTime => timeScale / 60;
    }

    public static class Input
    {
        public static bool buttonDown;
        public static Vector3 mousePosition;
        public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are held in memory only, unlike Unity, which persists them between runs.
        /// </summary>
        static Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class RawImage : Component { public Texture2D texture; }
    public class Image : Component { public Sprite sprite; }
}
