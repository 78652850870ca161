// Stand-in for the Unity engine's runtime services (namespace UnityEngine): time, the player log,
// player prefs kept in memory for the run, the platform (LinuxPlayer unless the host sets another)
// and WWW, which does a real HTTP GET.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame time: the host's setting.</summary>
        public static float deltaTime = 1f / 60f;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static float time { get { return (float)Host.now; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Log.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, OSXEditor, WindowsEditor }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
    }

    /// <summary>A real HTTP GET (HttpClient, which honours the usual http_proxy setting). A
    /// coroutine that yields it resumes when it is done.</summary>
    public class WWW
    {
        readonly Task<string> request;

        public WWW(string url)
        {
            request = Task.Run(() => Get(url));
        }

        static async Task<string> Get(string url)
        {
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
            {
                HttpResponseMessage response = await client.GetAsync(url);
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string text { get { return request.Status == TaskStatus.RanToCompletion ? request.Result : ""; } }
    }
}
