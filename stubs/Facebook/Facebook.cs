/*
 * Stand-in for Facebook's Unity SDK (Facebook.Unity), not the SDK itself. The account that signs
 * in on the device is HOKM_FB_USER ("id:name", default "1001:Facebook Player"; empty: none, so
 * logging in is cancelled and refreshing fails). Its access token carries that id and name for the
 * GameSparks stand-in; refreshing the current token gives that account's token. App links come from this
 * stand-in's state (the game was not opened from a link). Canvas.Pay is billing: it always answers
 * unpaid. Results reach their callbacks on the engine's main loop, later.
 */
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
        string RawResult { get; }
    }

    public interface ILoginResult : IResult { AccessToken AccessToken { get; } }
    public interface IAccessTokenRefreshResult : IResult { AccessToken AccessToken { get; } }
    public interface IAppLinkResult : IResult { string Url { get; } }
    public interface IPayResult : IResult { }

    internal sealed class Result : ILoginResult, IAccessTokenRefreshResult, IAppLinkResult, IPayResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
        public AccessToken AccessToken { get; set; }
        public string Url { get; set; }
    }

    public sealed class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string TokenString { get; }
        public string UserId { get; }
        internal AccessToken(string userId, string name) { UserId = userId; TokenString = "fb-token:" + userId + ":" + name; }
    }

    public static class Constants
    {
        public static bool IsMobile { get { return Application.isMobilePlatform; } }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        static void Answer<T>(FacebookDelegate<T> callback, Result result) where T : IResult
        {
            Engine.Post(() => callback?.Invoke((T)(IResult)result));
        }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            Engine.Post(() =>
            {
                IsInitialized = true;
                onInitComplete?.Invoke();
            });
        }

        public static void ActivateApp() { }

        /// <summary>The token of the account signed in on the device (HOKM_FB_USER); null when there is none.</summary>
        static AccessToken SignedIn()
        {
            string[] parts = (Environment.GetEnvironmentVariable("HOKM_FB_USER") ?? "1001:Facebook Player").Split(new[] { ':' }, 2);
            return parts[0] == "" ? null : new AccessToken(parts[0], parts.Length > 1 ? parts[1] : parts[0]);
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            AccessToken token = AccessToken.CurrentAccessToken = IsInitialized ? SignedIn() : null;
            Answer(callback, token == null
                ? new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" }
                : new Result { AccessToken = token, RawResult = "{\"user_id\":\"" + token.UserId + "\",\"granted_permissions\":\"" + string.Join(",", permissions) + "\"}" });
        }

        /// <summary>The app was not opened from a link: the answer carries no url.</summary>
        static Result NoAppLink() { return new Result { Url = "", RawResult = "{\"url\":\"\",\"did_complete\":true}" }; }

        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback) { Answer(callback, NoAppLink()); }

        public static class Mobile
        {
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback)
            {
                AccessToken token = AccessToken.CurrentAccessToken = SignedIn();
                Answer(callback, token == null
                    ? new Result { Error = "No access token: no Facebook account is signed in" }
                    : new Result { AccessToken = token, RawResult = "{\"access_token\":\"" + token.TokenString + "\",\"user_id\":\"" + token.UserId + "\"}" });
            }

            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback) { Answer(callback, NoAppLink()); }
        }

        public static class Canvas
        {
            public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null,
                int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null,
                FacebookDelegate<IPayResult> callback = null)
            {
                Answer(callback, new Result
                {
                    Error = "Payment not completed: unpaid",
                    RawResult = "{\"product\":" + System.Text.Json.JsonSerializer.Serialize(product) + ",\"quantity\":" + quantity + ",\"status\":\"unpaid\"}"
                });
            }
        }
    }
}

namespace Facebook.Unity.Example
{
    /// <summary>Draws the menu's GUI each frame and, under it, the last result that HandleResult got.</summary>
    internal abstract class MenuBase : MonoBehaviour
    {
        protected string LastResponse = string.Empty;

        protected abstract void GetGui();

        protected void OnGUI()
        {
            GUILayout.BeginVertical();
            GetGui();
            if (LastResponse != "") GUILayout.Label(LastResponse);
            GUILayout.EndVertical();
        }

        protected bool Button(string label) { return GUILayout.Button(label); }

        protected void LabelAndTextField(string label, ref string text)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label(label);
            text = GUILayout.TextField(text);
            GUILayout.EndHorizontal();
        }

        protected void HandleResult(IResult result)
        {
            if (result == null) LastResponse = "Null Response";
            else if (!string.IsNullOrEmpty(result.Error)) LastResponse = "Error Response: " + result.Error + " " + result.RawResult;
            else if (result.Cancelled) LastResponse = "Cancelled Response: " + result.RawResult;
            else if (!string.IsNullOrEmpty(result.RawResult)) LastResponse = "Success Response: " + result.RawResult;
            else LastResponse = "Empty Response";
            Debug.Log(LastResponse);
        }
    }
}
