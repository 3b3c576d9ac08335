// A stand-in for the Unity engine: game objects, components, the player loop and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T[] FindObjectsOfType<T>() where T : Component => GameObject.scene.SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        // The objects of the live scene.
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public static GameObject Find(string name) => scene.Find(g => g.name == name);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.components.Find(type.IsInstanceOfType);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        // No object has a parent here, so its local rotation is its rotation.
        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string method)
        {
            // Only Start and Update are ever called here; Unity also calls Awake, OnEnable and
            // others.
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is ignored, so AddComponent here never adds it, whereas Unity adds it.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    // Not Unity's: the player program runs each frame with this.
    public static class PlayerLoop
    {
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.enabled).ToArray();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            // Checked as it goes: a scene loaded by an Update ends the old scene's scripts at once.
            foreach (MonoBehaviour script in scripts.Where(s => GameObject.scene.Contains(s.gameObject)))
                script.Call("Update");
            Input.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        // Not Unity's: the player program builds the named scene's objects.
        public static Action<string> sceneBuilder;

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // The old objects go and the new scene is built at once, whereas Unity finishes a load
            // in the next frame.
            GameObject.scene.Clear();
            sceneBuilder(sceneName);
        }
    }
}
