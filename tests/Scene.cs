using System.IO;
using UnityEngine;

// The stand-in engine keeps its scene in static state.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What a test needs of a loaded scene: a fresh one, saving into its own folder, and objects in it.
/// </summary>
static class Scene
{
    public static void Fresh()
    {
        System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        Host.NewScene();
    }

    public static T Add<T>(string name = "Object") where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }
}
