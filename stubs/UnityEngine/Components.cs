// Stand-in of the Unity engine (Unity is not on this machine): physics, rendering, animation,
// sound, input and saved prefs, keeping the state that the scripts set so it can be read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7;
        public float drag;
        public float angularDrag = 0.05f;
        public Vector3 relativeTorque;  // the sum of the torque given, about the body's own axes

        public void AddRelativeTorque(float x, float y, float z) => relativeTorque += new Vector3(x, y, z);
    }

    public static class Physics
    {
        private static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            var pair = Pair(layer1, layer2);
            if (ignore)
                ignored.Add(pair);
            else
                ignored.Remove(pair);
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored.Contains(Pair(layer1, layer2));

        // The same pair whichever way round the layers are given.
        private static (int, int) Pair(int layer1, int layer2) => (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
    }

    // Filled in by whoever delivers the collision.
    public class Collision
    {
        public GameObject gameObject;
        public Vector3 relativeVelocity;
    }

    public class Joint : Component { }
    public class HingeJoint : Joint { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Material : Object { }
    public class Sprite : Object { }
    public class Texture : Object { }

    public class Animator : Component
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.GetValueOrDefault(name);
    }

    public class AudioClip : Object { }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public AudioRolloffMode rolloffMode;

        public void Stop() { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public enum KeyCode { A, B, C }

    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();  // the host holds and releases keys here

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    // Saved in memory for the run; a key never saved reads 0.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key) => saved.GetValueOrDefault(key) is int value ? value : 0;
        public static float GetFloat(string key) => saved.GetValueOrDefault(key) is float value ? value : 0;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void SetFloat(string key, float value) => saved[key] = value;
        public static void DeleteAll() => saved.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
