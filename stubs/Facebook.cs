// Stand-in for the Facebook SDK (Facebook.Unity) and the SDK example's base classes
// (Facebook.Unity.Example): no account or network here. Init initializes at once, app events are
// logged, and the callbacks get a result that says there is no account or link.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
    }

    public interface IAccessTokenRefreshResult : IResult { }
    public interface IAppLinkResult : IResult { }

    class NoAccountResult : IAccessTokenRefreshResult, IAppLinkResult
    {
        public string Error { get; set; }
        public string RawResult => "{}";
    }

    public static class FB
    {
        public static bool IsInitialized { get; internal set; }
        public static string AppId = "";

        /// <summary>
        /// This stub sets IsInitialized and calls onInitComplete at once, before returning, and
        /// never calls onHideUnity. The Facebook SDK finishes initializing asynchronously and calls
        /// back later.
        /// </summary>
        public static void Init(Action onInitComplete, Action<bool> onHideUnity)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp() => Debug.Log("FB.ActivateApp");

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            var text = "FB.LogAppEvent " + logEvent + (valueToSum.HasValue ? " " + valueToSum : "");
            if (parameters != null)
                foreach (var p in parameters) text += " " + p.Key + "=" + p.Value;
            Debug.Log(text);
        }

        /// <summary>
        /// Every callback here gets a result with Error set, at once, where the SDK answers once
        /// its request returns.
        /// </summary>
        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback) => callback(new NoAccountResult { Error = "No app link" });

        public static class Mobile
        {
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback) =>
                callback(new NoAccountResult { Error = "No logged in user" });

            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback) =>
                callback(new NoAccountResult { Error = "No deferred app link" });
        }
    }
}

namespace Facebook.Unity.Example
{
    public static class Constants
    {
        public static bool IsMobile => Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
    }

    public static class LogView
    {
        public static void AddLog(string log) => Debug.Log(log);
    }

    /// <summary>An example menu: OnGUI draws its buttons through GetGui; results go to Status and the log.</summary>
    public abstract class MenuBase : MonoBehaviour
    {
        public string Status { get; set; }

        protected abstract void GetGui();

        protected bool Button(string label) => GUILayout.Button(label);

        protected void HandleResult(IResult result)
        {
            Status = result == null ? "Null Response" : result.Error != null ? "Error - Check log for details" : "Success - Check log for details";
            LogView.AddLog(result == null ? "Null Response" : result.Error ?? result.RawResult);
        }

        void OnGUI() => GetGui();
    }
}
