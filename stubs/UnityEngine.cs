// Stand-in for the Unity engine (UnityEngine), which these machines don't have and which is not
// rebuilt here: only the members that the game's scripts call. PlayerPrefs does the real work and
// keeps its values in a file, so that what the game saves is still there after a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.components.OfType<T>().FirstOrDefault();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public struct Vector3
    {
    }

    public struct Quaternion
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // The upper bound is excluded, as with ints in Unity.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("page opened: " + url);
        }

        public static void Quit()
        {
            Environment.Exit(0);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
        }
    }

    public class Texture
    {
    }

    // A camera device stand-in: Play starts it.
    public class WebCamTexture : Texture
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public static class PlayerPrefs
    {
        // Beside the program, as a phone keeps them for its app.
        private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");

        private class Saved
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static Saved Read()
        {
            return File.Exists(file) ? JsonSerializer.Deserialize<Saved>(File.ReadAllText(file)) : new Saved();
        }

        private static void Write(Saved saved)
        {
            File.WriteAllText(file, JsonSerializer.Serialize(saved));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Read().Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Saved saved = Read();
            saved.Ints[key] = value;
            Write(saved);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Read().Strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Saved saved = Read();
            saved.Strings[key] = value;
            Write(saved);
        }

        public static void DeleteAll()
        {
            File.Delete(file);
        }
    }
}
