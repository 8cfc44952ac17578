using UnityEngine;
using UnityEngine.SceneManagement;

#if UNITY_WEBGL && !UNITY_EDITOR
using NakamaRuntime;
using Nakama;
#endif
public class LoginConfig : ConfigBehaviour
{
    public bool isAutoLoginWithDevice = false;
    public bool isEnterGame = true;
    public override void Configure()
    {
        Singleton<LoginManager>.Instance.isAutoLoginWithDevice = isAutoLoginWithDevice;
        Singleton<LoginManager>.Instance.OnBeforeLogin = () =>
        {
            Singleton<UIManager>.Instance.ShowWaitingUI("正在登录中...");
        };
        Singleton<LoginManager>.Instance.OnAutoBeforeLogin = () =>
        {
            Singleton<UIManager>.Instance.ShowWaitingUI("自动登录中...");
        };
        Singleton<LoginManager>.Instance.OnLoginSucceeded = OnLoginSucceeded;
        Singleton<LoginManager>.Instance.OnLoginFailed = OnLoginFailed;

        Singleton<LoginManager>.Instance.OnLinkSuccessed = OnLinkSuccessed;
        Singleton<LoginManager>.Instance.OnLinkFailed = OnLinkFailed;

        Singleton<NakamaManager>.Instance.OnSessionDisConnected = OnSessionDisConnected;
    }

    void OnSessionDisConnected(SessionDisConnectType t)
    {
        Debug.Log("OnSessionDisConnected=========");
        Singleton<LoginManager>.Instance.OnLogouted();
        Singleton<NotificationsManager>.Instance.OnSessionDisConnected(t);
        UnityMainThreadDispatcher.Instance().Enqueue(Singleton<LoginManager>.Instance.LoadScene("Scene_Login", () =>
        {
            if (t == SessionDisConnectType.OtherDeviceLogin)
            {
                Singleton<UIManager>.Instance.ShowTips("已在其它设备登录");
            }
        }));
    }

    async void OnLoginSucceeded()
    {
        try
        {
            if (!isEnterGame)
            {
                Singleton<UIManager>.Instance.HideWaitingUI();
                return;
            }
            Debug.Log("OnLoginSucceeded");
            await Singleton<GameDataManager>.Instance.OnBeforeLoginSucceeded();
            if (string.IsNullOrEmpty(Singleton<GameDataManager>.Instance.user.DisplayName))
            {
                PlayerNamePanelController nameUI = Singleton<UIManager>.Instance.ShowPlayerNameUI();
                nameUI.button.onClick.AddListener(async () => {
                    try
                    {
                        if (nameUI.input.text.Trim().Length == 0)
                        {
                            Singleton<UIManager>.Instance.ShowTips("名字不能为空");
                            return;
                        }
                        if (nameUI.input.text.Trim().Length > 24)
                        {
                            Singleton<UIManager>.Instance.ShowTips("名字太长了");
                            return;
                        }
                        await Singleton<GameDataManager>.Instance.SetDisplayName(nameUI.input.text);
                    }
                    catch (System.Exception)
                    {
                        Singleton<UIManager>.Instance.ShowTips("名字被占用");
                        throw new System.Exception("名字被占用");
                    }
                    OnEnterGame();
                });
            }
            else
            {
                OnEnterGame();
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString());
            Singleton<UIManager>.Instance.ShowTips("登录异常");
            Singleton<UIManager>.Instance.HideWaitingUI();
        }
    }
    async void OnEnterGame()
    {
        try
        {
            await Singleton<GameDataManager>.Instance.OnLoginSucceeded();
            await Singleton<NotificationsManager>.Instance.OnLoginSucceeded();
            Singleton<NakamaManager>.Instance.addActionOnSocketConnected(OnSocketConnected);
            Singleton<NakamaManager>.Instance.addActionOnSocketDisConnected(OnSocketDisConnected);
            SceneManager.LoadScene("Scene_Main");
        }
        catch (System.Exception var)
        {
            Debug.LogError(var.ToString());
            if (!"游戏版本过旧".Equals(var.Message))
            {
                Debug.Log(var.Message);
                Singleton<UIManager>.Instance.ShowTips(var.Message);
            }
            Singleton<UIManager>.Instance.HideWaitingUI();
        }
    }

    void OnLoginFailed(string reason)
    {
        Singleton<UIManager>.Instance.ShowTips("登录失败，请检查网络");
        Singleton<LoginManager>.Instance.Log("登录失败：" + (reason));
    }

    void OnLinkSuccessed()
    {
        Singleton<UIManager>.Instance.ShowTips("绑定成功");
    }

    void OnLinkFailed()
    {
        Singleton<UIManager>.Instance.ShowTips("绑定失败");
    }

    void OnSocketConnected()
    {
        Debug.Log("OnSocketConnected=========");
        Singleton<UIManager>.Instance.HideWaitingUI();
    }

    void OnSocketDisConnected()
    {
        Debug.Log("OnSocketDisConnected========");
        Singleton<UIManager>.Instance.ShowWaitingUI("重新连接中...");
    }
}
