// Stand-in for the Unity engine's value types, services and platform calls, not Unity: only the
// members the game scripts call. WWW does a real HTTP GET; the Android classes print each call.
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Unity prints each part with fixed decimals; this stub uses plain float text, so (12, 0,
        /// 80).
        /// </summary>
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A plain field here, so writing one element takes effect; Unity's property returns a
        /// copy, and a change applies only once the whole array is assigned back.
        /// </summary>
        public float[] layerCullDistances = new float[32];
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        /// <summary>The folder UNITY_PERSISTENT_DATA_PATH names, else one under the user's local data; made if missing.</summary>
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin")).FullName;

        /// <summary>Prints and sets Host.QuitCalled; the process goes on.</summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit called");
            Host.QuitCalled = true;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>min to max - 1.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// This clock starts when Time is first used, whereas Unity's realtimeSinceStartup counts
        /// from game start.
        /// </summary>
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
    }

    /// <summary>A real HTTP GET through HttpClient, which honours http_proxy.</summary>
    public class WWW : IDisposable
    {
        readonly Task<string> request;
        readonly CancellationTokenSource abort = new CancellationTokenSource();

        public WWW(string url)
        {
            request = Get(url, abort.Token);
        }

        static async Task<string> Get(string url, CancellationToken token)
        {
            using (var client = new HttpClient())
                return await client.GetStringAsync(url, token);
        }

        /// <summary>Aborts the request if it is still running.</summary>
        public void Dispose() => abort.Cancel();

        public bool isDone => request.IsCompleted;
        public string text => request.IsCompletedSuccessfully ? request.Result : "";
        public string error => request.IsFaulted ? request.Exception.InnerException.Message : null;
    }

    /// <summary>Stand-in for an Android Java object: prints each call; an AndroidJavaObject result is a new stand-in, any other its default.</summary>
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Console.WriteLine($"AndroidJavaObject new {className}({string.Join(", ", args)})");
        }

        public void Call(string methodName, params object[] args) => Print(methodName, args);

        public T Call<T>(string methodName, params object[] args)
        {
            Print(methodName, args);
            return Result<T>(methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Console.WriteLine($"AndroidJavaObject {className}.{fieldName}");
            return Result<T>(fieldName);
        }

        void Print(string methodName, object[] args) => Console.WriteLine($"AndroidJavaObject {className}.{methodName}({string.Join(", ", args)})");

        static T Result<T>(string member) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(member) : default;

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        /// <summary>
        /// Starts as null and keeps a null that is set; Unity's Text starts empty and stores null
        /// as an empty string.
        /// </summary>
        public string text;
    }
}
