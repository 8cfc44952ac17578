/*
 * Drives the account login flow on top of NakamaManager. Start either runs a device login or
 * resumes a saved, unexpired session token, and the public methods authenticate or link through
 * NakamaManager. After a successful call, the id used is written to PlayerPrefs under
 * UserIDPrefName before the matching callback fires. OnLoginSucceeded, OnLoginFailed,
 * OnLinkSuccessed and OnLinkFailed are invoked without a null check, so they must be assigned
 * first (LoginConfig.Configure does this).
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using cn.sharesdk.unity3d;

public class LoginManager : Singleton<LoginManager>
{
    public const string UserIDPrefName = "login.user_id";
    public bool isAutoLoginWithDevice = false;
    public Action OnAutoBeforeLogin;
    public Action OnBeforeLogin;
    public Action OnLoginSucceeded;
    public Action<string> OnLoginFailed;
    public Action OnLogouted;
    public Action OnLinkSuccessed;
    public Action OnLinkFailed;

    /// <summary>
    /// Resuming a stored session skips authentication: IsSessionWithPlayPrefs has already put the
    /// restored session into NakamaManager, so only the socket is opened. If neither branch
    /// applies, nothing happens until Login is called.
    /// </summary>
    async void Start()
    {
        if (isAutoLoginWithDevice)
        {
            LoginWithDevice();
        }
        else if (Singleton<NakamaManager>.Instance.IsSessionWithPlayPrefs())
        {
            OnAutoBeforeLogin?.Invoke();
            await Singleton<NakamaManager>.Instance.createWebSocket();
            OnLoginSucceeded();
        }
    }

    public void Login()
    {
        Log("Login");
        LoginWithDevice();
    }

    public void Logout(SessionDisConnectType t = SessionDisConnectType.Logout)
    {
        Singleton<NakamaManager>.Instance.SessionDisConnect(t);
    }

    /// <summary>
    /// Coroutine that LoginConfig enqueues on the main-thread dispatcher. Unity stops progress at
    /// 0.9 while activation is held, so releasing it there lets isDone become true and
    /// OnSceneLoaded run after the new scene loads.
    /// </summary>
    public IEnumerator LoadScene(string sceneName, Action OnSceneLoaded)
    {
        var async = SceneManager.LoadSceneAsync(sceneName);
        async.allowSceneActivation = false;
        while (!async.isDone)
        {
            print("async.progress:" + async.progress);
            if (Mathf.Approximately(async.progress, 0.9f))
            {
                async.allowSceneActivation = true;
            }
            yield return null;
        }
        OnSceneLoaded();
    }

    /// <summary>
    /// The id is stored only after authentication succeeds; on failure the full exception text goes
    /// to OnLoginFailed.
    /// </summary>
    public async void LoginWithCustom(string id)
    {
        print("LoginWithCustom:" + id);
        try
        {
            OnBeforeLogin?.Invoke();
            await Singleton<NakamaManager>.Instance.LoginWithCustom(id);
            PlayerPrefs.SetString(UserIDPrefName, id);
            OnLoginSucceeded();
        }
        catch (Exception ex)
        {
            OnLoginFailed(ex.ToString());
        }
    }

    /// <summary>
    /// Attaches the id to the current session's account instead of starting a new session; the
    /// exception details are dropped on failure.
    /// </summary>
    public async void LinkCustomAsync(string id)
    {
        print("LinkCustomAsync:" + id);
        try
        {
            await Singleton<NakamaManager>.Instance.LinkCustomAsync(id);
            PlayerPrefs.SetString(UserIDPrefName, id);
            Debug.Log("OnLinkSuccessed");
            OnLinkSuccessed();
        }
        catch (Exception)
        {
            OnLinkFailed();
        }
    }

    public async void LoginWithDevice()
    {
        print("LoginWithDevice");
        try
        {
            OnBeforeLogin?.Invoke();
            await Singleton<NakamaManager>.Instance.LoginWithDevice();
            // The device identifier is stored as the user id, matching the id NakamaManager
            // authenticated with.
            PlayerPrefs.SetString(UserIDPrefName, SystemInfo.deviceUniqueIdentifier);
            OnLoginSucceeded();
        }
        catch (Exception ex)
        {
            OnLoginFailed(ex.ToString());
        }
    }

    /// <summary>
    /// Returns whatever the last successful login or link stored.
    /// </summary>
    public string GetUserID()
    {
        return PlayerPrefs.GetString(UserIDPrefName);
    }
}
