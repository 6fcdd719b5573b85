// Stand-in of the Unity engine (Unity is not on this machine): the UI widgets, event data and
// scene loading that the scripts use.
using System;
using System.Linq;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        private float current;
        public float minValue;
        public float maxValue = 1;

        // Kept within minValue..maxValue, as Unity's slider keeps it.
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite overrideSprite;
    }

    public class Text : Component
    {
        public string text;
    }

    public class Button : Component { }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public GameObject selectedObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string active = "";

        // Every root object not kept by DontDestroyOnLoad goes with the old scene, its children too.
        public static void LoadScene(string sceneName)
        {
            foreach (var go in GameObject.all.ToArray())
                if (!go.kept && go.transform.parent == null)
                    Object.Destroy(go);
            active = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
