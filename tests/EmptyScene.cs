using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and cleared prefs, and builds its objects as a scene holds them.
public abstract class EmptyScene
{
    protected EmptyScene()
    {
        Host.Reset();
    }

    protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    // Sets a field as the Inspector does, private [SerializeField] fields too.
    protected static void Inspector(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
}
