// Stand-in for the Unity engine's core types (UnityEngine). There is no engine here: no rendering,
// no audio output, no frame loop. Objects, components and the transform tree are plain objects, so
// the game's scripts can lay out and bind their windows and a host can read what they show.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float width;
        public float height;
    }

    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; }

        public GameObject() : this("GameObject")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            // Every object's transform here is a RectTransform, made through GetComponent. In
            // Unity a new GameObject has a plain Transform, and only UI objects carry a
            // RectTransform.
            transform = (Transform)GetComponent(typeof(RectTransform));
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var added = new T { gameObject = this, name = name };
            components.Add(added);
            return added;
        }

        /// <summary>The object's component of that type, added when it has none.</summary>
        public Component GetComponent(Type type)
        {
            foreach (var component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            // Unity's GetComponent returns null when the object has no such component; this stub
            // makes and attaches one, so every lookup succeeds.
            var added = (Component)Activator.CreateInstance(type);
            added.gameObject = this;
            added.name = name;
            components.Add(added);
            return added;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        /// <summary>The child at that slash path; a missing child on the way is made, as the prefab would hold it.</summary>
        public Transform Find(string path)
        {
            var current = this;
            foreach (var part in path.Split('/'))
            {
                var next = current.children.Find(child => child.name == part);
                // Unity's Find returns null for a missing child; this stub creates the child under
                // the current one and carries on down the path.
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(current);
                }
                current = next;
            }
            return current;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
        public Vector3 anchoredPosition3D { get; set; }

        public Vector2 anchoredPosition
        {
            get { return new Vector2(anchoredPosition3D.x, anchoredPosition3D.y); }
            set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
        }

        /// <summary>The code only uses point anchors, so the rect is the size delta.</summary>
        public Rect rect
        {
            get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "DistortionMission");

        public static string lastOpenedURL { get; private set; }

        public static void OpenURL(string url)
        {
            // Unity opens the URL; this stub only records it in lastOpenedURL and logs it.
            lastOpenedURL = url;
            Debug.Log("OpenURL " + url);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored here, unlike Unity, which applies it.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; set; }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Plays nothing: it keeps its clip and settings and says what it starts and stops.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource play " + clip.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("AudioSource stop " + clip.name);
        }
    }
}
