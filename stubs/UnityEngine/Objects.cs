// Stand-in of the Unity engine (Unity is not on this machine): objects, components, the transform
// hierarchy and the host's frame loop, with only what the game's scripts, tests and example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                GameObject.all.Remove(go);
                foreach (var child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
                foreach (var component in go.components)
                    component.destroyed = true;
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
            if (obj != null)
                obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Host.Routine { owner = this, body = routine };
            Host.routines.Add(running);
            Host.Step(running);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        // Awake runs at once, as Unity runs it for a component added to an active object.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Host.Send(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => all.FirstOrDefault(go => go.name == name);

        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                Host.Send(behaviour, methodName, value);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parent;
        private Quaternion local = Quaternion.identity;
        private Vector3? euler;  // Euler angles as last set, read back as set, as Unity's are

        public Vector3 localPosition { get; set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string childName) => children.FirstOrDefault(child => child.gameObject.name == childName);

        // Keeps the world position and rotation, as Unity's SetParent(parent) does.
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion localRotation
        {
            get => local;
            set { local = value; euler = null; }
        }

        public Quaternion rotation
        {
            get => parent == null ? local : parent.rotation * local;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 localEulerAngles
        {
            get => euler ?? local.eulerAngles;
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); euler = value; }
        }

        public Vector3 eulerAngles => parent == null ? localEulerAngles : rotation.eulerAngles;

        // Turns about the object's own axes.
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = local * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    // The host's part of the engine: plays frames and calls the scripts' messages as Unity does.
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
        }

        internal static readonly List<Routine> routines = new List<Routine>();

        // One frame of the given length: Start once before a script's first Update, then Update,
        // on every live MonoBehaviour, then the coroutines that are due.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start", null);
            }
            foreach (var behaviour in Behaviours())
                Send(behaviour, "Update", null);
            foreach (var routine in routines.ToArray())
                if (!routine.owner.destroyed && Time.time >= routine.resumeAt)
                    Step(routine);
        }

        // An empty scene with cleared prefs, keys and time, as a fresh start of the game.
        public static void Reset()
        {
            foreach (var go in GameObject.all.ToArray())
                Object.Destroy(go);
            routines.Clear();
            PlayerPrefs.DeleteAll();
            Input.held.Clear();
            Time.time = 0;
            SceneManager.active = "";
        }

        static List<MonoBehaviour> Behaviours() => GameObject.all.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();

        internal static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
                routines.Remove(routine);
            else
                routine.resumeAt = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
        }

        // Calls a script's method by name, public or private, as Unity's messages do; a destroyed
        // component gets no call.
        internal static void Send(Component target, string methodName, object value)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && !target.destroyed)
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
