// Stand-in for the ShareSDK Unity plugin (cn.sharesdk.unity3d): sign-in succeeds with an id from the device id, sharing succeeds.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType { WeChat, WeChatMoments, QQ }

    public enum ResponseState { Success, Fail, Cancel }

    public delegate void ResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

    public class ShareContent
    {
        internal readonly Hashtable content = new Hashtable();

        public void SetText(string text) { content["text"] = text; }
        public void SetImageUrl(string url) { content["imageUrl"] = url; }
        public void SetTitle(string title) { content["title"] = title; }
        public void SetTitleUrl(string url) { content["titleUrl"] = url; }
        public void SetSite(string site) { content["site"] = site; }
        public void SetSiteUrl(string url) { content["siteUrl"] = url; }
        public void SetUrl(string url) { content["url"] = url; }
        public void SetComment(string comment) { content["comment"] = comment; }
        public void SetShareType(int type) { content["type"] = type; }
    }

    public class ShareSDK : MonoBehaviour
    {
        public ResultHandler authHandler;
        public ResultHandler shareHandler;
        public ResultHandler showUserHandler;
        public ResultHandler getFriendsHandler;
        public ResultHandler followFriendHandler;

        int reqID;
        readonly Dictionary<PlatformType, Hashtable> authInfos = new Dictionary<PlatformType, Hashtable>();

        public void Authorize(PlatformType type)
        {
            int id = ++reqID;
            // The user id is the same on every sign-in from this device. The real SDK instead
            // returns the user's account id on that platform.
            StartCoroutine(Answer(() =>
            {
                Hashtable info = new Hashtable();
                info["userID"] = type.ToString().ToLowerInvariant() + "-" + SystemInfo.deviceUniqueIdentifier;
                info["token"] = System.Guid.NewGuid().ToString("N");
                authInfos[type] = info;
                Debug.Log("ShareSDK: authorized " + type + " as " + info["userID"]);
                if (authHandler != null) authHandler(id, ResponseState.Success, type, new Hashtable(info));
            }));
        }

        // 未授权时为空表
        public Hashtable GetAuthInfo(PlatformType type)
        {
            Hashtable info;
            return authInfos.TryGetValue(type, out info) ? new Hashtable(info) : new Hashtable();
        }

        // 没有平台列表界面：分享到列表里的第一个平台（默认微信）
        public void ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            int id = ++reqID;
            PlatformType type = platforms != null && platforms.Length > 0 ? platforms[0] : PlatformType.WeChat;
            StartCoroutine(Answer(() =>
            {
                Debug.Log("ShareSDK: shared to " + type + ": " + content.content["text"]);
                // Nothing is posted and the result is always Success. The real SDK shares through
                // the chosen platform and can report Fail or Cancel.
                if (shareHandler != null) shareHandler(id, ResponseState.Success, type, new Hashtable(content.content));
            }));
        }

        // 下一帧在主线程回调
        IEnumerator Answer(System.Action action)
        {
            yield return null;
            action();
        }
    }
}
