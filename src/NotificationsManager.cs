/*
 * Receives Nakama notifications for the signed-in user and turns them into UI tips or a forced
 * logout. OnLoginSucceeded installs OnNotification, fetches stored notifications and subscribes to
 * live socket pushes. Both paths reach OnNormalNotification on the main thread, which acts by
 * Code. Regaining focus repeats the fetch, and a disconnect clears OnNotification.
 */
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Nakama;
using UnityEngine;

//访问服务器的消息推送
public class NotificationsManager : Singleton<NotificationsManager>
{
    public int listLimit = 100;
    public Action<IApiNotification> OnNotification;

    void Awake()
    {
    }

    public async Task OnLoginSucceeded()
    {
        // Queued on the main-thread dispatcher because socket events and awaited continuations
        // need not run on Unity's main thread, while the UI and PlayerPrefs calls must. It is set
        // before the fetch because the fetch loop calls it.
        OnNotification = notification => { UnityMainThreadDispatcher.Instance().Enqueue(() => OnNormalNotification(notification)); };

        await ListNotificationsAsync();
        if (Singleton<NakamaManager>.Instance.Socket != null)
        {
            Singleton<NakamaManager>.Instance.Socket.ReceivedNotification += notification =>
            {
                // Reads OnNotification when the queued action runs; a push handled after a
                // disconnect finds it null and is dropped.
                UnityMainThreadDispatcher.Instance().Enqueue(() => { OnNotification?.Invoke(notification); });
            };
        }
    }

    public void OnSessionDisConnected(SessionDisConnectType t)
    {
        OnNotification = null;
    }

    void OnNormalNotification(IApiNotification notification)
    {
        Log("OnNormalNotification:" + notification.Code + "," + notification.Subject + "," + notification.Content);
        // Codes other than 1, 404, -2 and -3 are only logged.
        switch (notification.Code)
        {
            case 1: //Tip表
            {
                var aTips = JsonUtility.FromJson<TipsContent>(notification.Content);
                Singleton<UIManager>.Instance.ShowTips(notification.Subject, aTips.args);
                Debug.Log("Tip:" + notification.Subject + "," + notification.Content);
            }
                break;
            case 404:
            {
                var session = PlayerPrefs.GetString(NakamaManager.LoginSessionPrefName);
                // A Subject that differs from the session string saved under LoginSessionPrefName
                // logs out as OtherDeviceLogin; a matching Subject is ignored.
                if (!notification.Subject.Equals(session))
                {
                    Debug.Log($"已在其它设备登录:{session}\n{notification.Subject}");
                    Singleton<LoginManager>.Instance.Logout(SessionDisConnectType.OtherDeviceLogin);
                }
            }
                break;
            case -2:
            {
                Singleton<UIManager>.Instance.ShowTips("添加好友请求");
            }
                break;
            case -3:
            {
                Singleton<UIManager>.Instance.ShowTips("接受好友请求");
            }
                break;
        }
    }

    public async void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            // Regaining focus refetches to pick up whatever the server holds.
            await ListNotificationsAsync();
        }
    }

    public async Task ListNotificationsAsync()
    {
        string cursor = null;

        // Before login, with no client or session, the fetch returns without doing anything.
        if (Singleton<NakamaManager>.Instance.Client == null || Singleton<NakamaManager>.Instance.Session == null)
        {
            return;
        }
        // A single request reads at most listLimit entries, 100 by default.
        IApiNotificationList result = await Singleton<NakamaManager>.Instance.Client.ListNotificationsAsync(Singleton<NakamaManager>.Instance.Session, listLimit, cursor);
        cursor = result.CacheableCursor;
        foreach (var apiNotification in result.Notifications)
        {
            OnNotification(apiNotification);
        }

    }

    void OnApplicationQuit()
    {
        
    }
}
