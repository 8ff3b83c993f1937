// Stand-in for the Unity engine (UnityEngine), which these machines don't have and which is not
// rebuilt here: only the members that the game's scripts and the example's scene call. Engine, at
// the end, does the engine's part: it runs the scripts' Awake, OnEnable, Start and Update, sends an
// Animator's clip events, and prints each visible change as a line, as the screen would show it.
// PlayerPrefs does the real work and keeps its values in a file, so that what the game saves is
// still there after a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal object Copy()
        {
            return MemberwiseClone();
        }

        // A new, shown copy of the prefab: its components' fields that point into the prefab point
        // into the copy.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = original.Copy(null, copies);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in copies.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(component, CopyOf(field.GetValue(component), copies));
                    }
                }
            }
            // The copy is always shown here. In Unity a clone keeps the original's active state,
            // so a hidden prefab gives a hidden clone.
            copy.SetActive(true);
            return copy;
        }

        private static object CopyOf(object value, Dictionary<Object, Object> copies)
        {
            Object copy;
            Array array = value as Array;
            if (value is Object && copies.TryGetValue((Object)value, out copy))
            {
                return copy;
            }
            if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copied = (Array)array.Clone();
                for (int i = 0; i < copied.Length; i++)
                {
                    copied.SetValue(CopyOf(copied.GetValue(i), copies), i);
                }
                return copied;
            }
            return value;
        }

        public static void Destroy(Object obj)
        {
            // Destroy acts at once and accepts only a GameObject here, since any other Object
            // fails the cast. Unity defers destruction to the end of the frame and also destroys
            // components and assets.
            GameObject gameObject = (GameObject)obj;
            gameObject.SetActive(false);
            Engine.objects.RemoveAll(o => o == gameObject || o.transform.IsChildOf(gameObject.transform));
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        /// <summary>
        /// Setting enabled only prints here, and disabled scripts still get Update from
        /// Engine.Frame. Unity calls OnEnable or OnDisable on change and skips Update for a
        /// disabled script.
        /// </summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    Engine.Print(gameObject.name + (value ? ": on" : ": off"));
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public bool IsChildOf(Transform other)
        {
            // The object itself is not its own child here. Unity's IsChildOf also returns true
            // when the transform is the one given.
            return parentTransform != null && (parentTransform == other || parentTransform.IsChildOf(other));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the object to be shown after Engine.Load. Unity calls Awake during
            // AddComponent when the object is already active.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            Engine.Print((value ? "shown " : "hidden ") + name);
            // Hiding only prints here. Unity also calls OnDisable on the object's scripts and on
            // those of its active children.
            if (activeInHierarchy)
            {
                Engine.Enable(this);
            }
        }

        // Calls the method on every script of this object that has it.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                Engine.Call(component, methodName);
            }
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            copy.transform.parent = parent;
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components.Where(c => c != transform))
            {
                Component copied = (Component)component.Copy();
                copied.gameObject = copy;
                copy.components.Add(copied);
                copies[component] = copied;
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Copy(copy.transform, copies);
            }
            return copy;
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
        public static bool isPlaying { get; internal set; }

        public static void OpenURL(string url)
        {
            Engine.Print("page opened: " + url);
        }

        // Ends the program: the console stops reading once isPlaying is false.
        public static void Quit()
        {
            Engine.Print("quit");
            isPlaying = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print("log: " + message);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }
    }

    // Plays no clip: the events that the scene's clips would send are sent to this object on the
    // next frame, those of the clip that plays when it is shown and those of each trigger's clip.
    public class Animator : Behaviour
    {
        public string[] entryEvents = new string[0];
        public Dictionary<string, string[]> triggerEvents = new Dictionary<string, string[]>();
        private readonly Queue<string> events = new Queue<string>();

        public void SetTrigger(string name)
        {
            string[] sent;
            if (triggerEvents.TryGetValue(name, out sent))
            {
                Array.ForEach(sent, events.Enqueue);
            }
        }

        private void OnEnable()
        {
            events.Clear();
            Array.ForEach(entryEvents, events.Enqueue);
        }

        private void Update()
        {
            while (events.Count > 0)
            {
                gameObject.SendMessage(events.Dequeue());
            }
        }
    }

    public class Texture
    {
    }

    // A camera device stand-in: Play starts it.
    public class WebCamTexture : Texture
    {
        public void Play()
        {
            Engine.Print("camera playing");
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

        public static string GetString(string key)
        {
            string value;
            return Read().Strings.TryGetValue(key, out value) ? value : "";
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

    // The engine's part: the scene's objects, their scripts' lifecycle, frames and the screen's output.
    public static class Engine
    {
        public const float FrameTime = 1f / 30;
        public static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static bool loaded;

        // A new, empty scene.
        public static void Reset()
        {
            objects.Clear();
            loaded = false;
        }

        // Once the scene is built: Awake and OnEnable of the shown objects' scripts, then their Start.
        public static void Load()
        {
            loaded = true;
            Application.isPlaying = true;
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.transform.parent == null && gameObject.activeSelf)
                {
                    Print("shown " + gameObject.name);
                    Enable(gameObject);
                }
            }
            StartScripts();
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            StartScripts();
            foreach (Component component in ActiveComponents())
            {
                if (component.gameObject.activeInHierarchy)
                {
                    Call(component, "Update");
                }
            }
        }

        internal static void Print(string line)
        {
            if (loaded)
            {
                Console.WriteLine(line);
            }
        }

        // An object shown: Awake (the first time) and OnEnable of its scripts and its shown children's.
        internal static void Enable(GameObject gameObject)
        {
            if (!loaded)
            {
                return;
            }
            foreach (Component component in gameObject.components.ToArray())
            {
                if (!component.awoken)
                {
                    component.awoken = true;
                    Call(component, "Awake");
                }
                Call(component, "OnEnable");
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Enable(child.gameObject);
                }
            }
        }

        internal static void Call(Component component, string methodName)
        {
            MethodInfo method;
            string key = component.GetType().FullName + "." + methodName;
            if (!methods.TryGetValue(key, out method))
            {
                method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static void StartScripts()
        {
            foreach (Component component in ActiveComponents())
            {
                if (!component.started && component.gameObject.activeInHierarchy)
                {
                    component.started = true;
                    Call(component, "Start");
                }
            }
        }

        private static Component[] ActiveComponents()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray();
        }
    }
}
