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

/// <summary>
/// The native SDK stand-in's own calls, which the game never makes.
/// </summary>
static class StandIn
{
    [System.Runtime.InteropServices.DllImport("welvabex")]
    static extern void Welvabex_StandIn_lastAdCall(System.Text.StringBuilder buffer, int size);

    [System.Runtime.InteropServices.DllImport("welvabex")]
    public static extern void Welvabex_StandIn_raise(string eventName);

    public static string LastAdCall()
    {
        var buffer = new System.Text.StringBuilder(256);
        Welvabex_StandIn_lastAdCall(buffer, 256);
        return buffer.ToString();
    }
}
