// Stand-in for the Facebook SDK for Unity (Facebook.Unity), not the SDK: sign-in services are not
// rebuilt. It initialises at once, nobody is signed in, and a shared link is recorded for the start
// to print.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
    }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    public interface ILoginResult : IResult { }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; private set; }
        public IEnumerable<string> Permissions { get; } = new List<string>();
    }

    public static class FB
    {
        class ShareResult : IShareResult
        {
            public string Error => null;
            public bool Cancelled => false;
            public string PostId => null;
        }

        public static bool IsInitialized { get; private set; }
        /// <summary>Nobody signs in here.</summary>
        public static bool IsLoggedIn => false;

        internal static void Reset() => IsInitialized = false;

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() { }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            Engine.Record("share: " + contentURL);
            callback?.Invoke(new ShareResult());
        }
    }
}
