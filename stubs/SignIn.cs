// Stand-ins for the sign-in services: Facebook.Unity and Unity's Social.localUser. Not the real SDKs: plain
// stand-ins. Facebook answers "/me" with the profile that the start or a test sets.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.Unity
{
    public enum HttpMethod { GET, POST, DELETE }

    public interface IResult { string RawResult { get; } }

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public static class FB
    {
        class Result : IResult { public string RawResult { get; set; } }

        /// <summary>The signed-in person's profile.</summary>
        public static Dictionary<string, object> profile = new Dictionary<string, object>();

        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete, Action<bool> onHideUnity)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<IResult> callback) =>
            callback(new Result { RawResult = "{}" });

        public static void API(string query, HttpMethod method, FacebookDelegate<IResult> callback) =>
            callback(new Result { RawResult = JsonSerializer.Serialize(profile) });
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();

        /// <summary>No platform account on this machine: sign-in answers false.</summary>
        public class LocalUser { public void Authenticate(Action<bool> callback) => callback(false); }
    }
}
