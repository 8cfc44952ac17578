/*
 * Wraps the ShareSDK component on the same GameObject for third-party login, linking and sharing.
 * Start wires the SDK callbacks, so every other member depends on it having run. The authorize
 * methods save an "isLogin" flag before calling the SDK, and OnAuthResultHandler reads it back to
 * choose between LoginManager.LoginWithCustom and LinkCustomAsync. toShare opens the share menu
 * behind a cooldown and a five-second lock; OnShareResultHandler grants the reward behind a
 * separate five-second lock.
 */
using System.Collections;
using cn.sharesdk.unity3d;
using UnityEngine;

public class Mob_Share : Singleton<Mob_Share>
{
    public ShareSDK ssdk;
    /// <summary>
    /// Stays true for five seconds after a reward, so repeated success callbacks in that window
    /// grant it once.
    /// </summary>
    private bool WaitForShareReturn;
    /// <summary>
    /// Blocks toShare from reopening the platform list for five seconds.
    /// </summary>
    private bool WaitForShare;
    void Start()
    {
        // Keeps the object and its SDK handlers alive across scene loads, because authorization
        // results arrive asynchronously.
        DontDestroyOnLoad(gameObject);
        // ShareSDK must be on this same GameObject; otherwise ssdk is null and the handler
        // assignments below throw.
        ssdk = this.gameObject.GetComponent<ShareSDK>();
        ssdk.authHandler = OnAuthResultHandler;
        ssdk.shareHandler = OnShareResultHandler;
        ssdk.showUserHandler = OnGetUserInfoResultHandler;
        ssdk.getFriendsHandler = OnGetFriendsResultHandler;
        ssdk.followFriendHandler = OnFollowFriendResultHandler;
    }

    //微信
    public void AuthorizeWeChat()
    {
        // True tells OnAuthResultHandler to log in with the returned id rather than link it.
        SavePrefsManager.SetBool("isLogin", true);
        ssdk.Authorize(PlatformType.WeChat);
    }
    //QQ
    public void AuthorizeQQ()
    {
        SavePrefsManager.SetBool("isLogin", true);
        ssdk.Authorize(PlatformType.QQ);
    }
    //游客登录
    public void AuthorizeGuest()
    {
        // Guest login skips ShareSDK entirely and goes straight to a device login.
        SavePrefsManager.SetBool("isLogin", true);
        Singleton<LoginManager>.Instance.LoginWithDevice();
    }

    //QQ
    public void LinkQQ()
    {
        // False makes the authorization result link to the current session's account, so a session
        // must already exist.
        SavePrefsManager.SetBool("isLogin", false);
        ssdk.Authorize(PlatformType.QQ);
    }

    void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("authorize success !Platform :" + type);

            Hashtable userInfo = ssdk.GetAuthInfo(type);
            print("get user info result =====================>:");
            print(MiniJSON.jsonEncode(userInfo));

            // Some platforms report the id under "uid" instead of "userID", so that key is the
            // fallback.
            object userID = userInfo["userID"];
            if (userInfo["userID"] == null)
            {
                userID = userInfo["uid"];
            }
            print("userID==============>:" + userID);
            // The numeric platform value prefixes the id, so one user id on two platforms gives
            // two custom ids: platform value N with userID "abc" becomes "N-abc".
            string id = (int)type + "-" + userID;
            // Defaults to true, so an authorization with no saved flag logs in.
            if (SavePrefsManager.GetBool("isLogin", true))
            {
                Singleton<LoginManager>.Instance.LoginWithCustom(id);
            }
            else
            {
                Singleton<LoginManager>.Instance.LinkCustomAsync(id);
            }
        }
        else if (state == ResponseState.Fail)
        {
            // Failures and cancels are only logged; LoginManager is not called, so no login
            // callbacks run.
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("get user info result :");
            print(MiniJSON.jsonEncode(result));
            print("Get userInfo success !Platform :" + type);
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            if (!WaitForShareReturn)
            {
                // Base reward is 15; a WeChatMoments share doubles it to 30.
                int reward = 15;
                if (PlatformType.WeChatMoments == type)
                {
                    reward *= 2;
                }
                C_Client.show_littleNews_XYC("获得 {0} 幸运草！", "<color=#ffff00>" + reward + "</color>");

                // toShare refuses to open the share menu while this value stays above zero.
                C_Date.Instance.XYC_FXcd = 86400;
                C_pan_XingYunCao.changeXingYunCao(reward);
                WaitForShareReturn = true;
                Timer.Wait(5, () =>
                {
                    WaitForShareReturn = false;
                });
            }
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void OnGetFriendsResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("get friend list result :");
            print(MiniJSON.jsonEncode(result));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void OnFollowFriendResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("Follow friend successfully !");
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    /// <summary>
    /// Two gates: the five-second WaitForShare lock first, then XYC_FXcd must be zero or below.
    /// </summary>
    public void toShare()
    {

        if (!WaitForShare)
        {
            if (C_Date.Instance.XYC_FXcd <= 0)
            {
                string url = "https://app.example/share";

                //此处可替换为自己想要分享的文字内容  如果是分享文字则这个字段为share的内容
                ShareContent content = new ShareContent();
                content.SetText("990亿亿血量的BOSS来袭！勇士，拿起你的剑，召集你的伙伴，一起来打败它！\n"+url);
                content.SetImageUrl("http://images.example/share.jpg");
                content.SetTitle("990亿亿血量的BOSS来袭！勇士，拿起你的剑，召集你的伙伴，一起来打败它！\n" + url);
                content.SetTitleUrl(url);
                content.SetSite("990亿亿血量的BOSS来袭！勇士，拿起你的剑，召集你的伙伴，一起来打败它！\n" + url);
                content.SetSiteUrl(url);
                content.SetUrl(url);
                content.SetComment("990亿亿血量的BOSS来袭！勇士，拿起你的剑，召集你的伙伴，一起来打败它！\n" + url);
                content.SetShareType(4);
                // The outcome arrives later through OnShareResultHandler, which is where any
                // reward is granted.
                ssdk.ShowPlatformList(null, content, 100, 100);
                // The lock is set whether or not the user finishes the share.
                WaitForShare = true;
                Timer.Wait(5, () =>
                {
                    WaitForShare = false;
                });
            }
            else
            {
                C_Client.show_littleNews("分享冷却中~");
            }
        }
        else
        {
            C_Client.show_littleNews("请稍等再试~");
        }
    }
}
