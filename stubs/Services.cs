// Stand-ins for the outside services: the ad service (UnityEngine.Advertisements), the ad banner
// service (AdmobCreator), the analytics service (GoogleAnalytics) and the device's Java bridge
// (AndroidJavaClass, AndroidJavaObject). Nothing is sent anywhere: each call is logged.
using System;
using System.Linq;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static string gameId;

        public static void Initialize(string id, bool testMode)
        {
            gameId = id;
            Debug.Log("Ads: initialized for game " + id);
        }

        /// <summary>
        /// The service reports ready as soon as Initialize has run, whereas the real ad service
        /// reports ready only once an ad can be shown.
        /// </summary>
        public static bool IsReady() => gameId != null;

        /// <summary>No ad is watched here: it reports Skipped at once.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ads: show " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Skipped);
        }

        internal static void Reset() { gameId = null; }
    }
}

public class AdmobCreator : MonoBehaviour
{
    public void CreateBanner() => Debug.Log("Admob: banner created");
    public void DeleteBanner() => Debug.Log("Admob: banner deleted");
}

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LogScreen(string title) => Debug.Log("Analytics: screen " + title);
}

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        protected readonly string path;
        public AndroidJavaObject(string path) { this.path = path; }

        public T Call<T>(string method, params object[] args)
        {
            Debug.Log($"Java: {path}.{method}({string.Join(", ", args)})");
            // Any result type other than AndroidJavaObject fails this cast, whereas the real
            // bridge returns the Java method's own value.
            return (T)(object)new AndroidJavaObject(path + "." + method + "()");
        }

        public void Call(string method, params object[] args)
        {
            if (method == "runOnUiThread" && args.FirstOrDefault() is AndroidJavaRunnable run) run();
            else Debug.Log($"Java: {path}.{method}({string.Join(", ", args)})");
        }

        public T GetStatic<T>(string field) => (T)(object)new AndroidJavaObject(path + "." + field);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
