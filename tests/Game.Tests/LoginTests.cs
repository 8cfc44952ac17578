/*
 * Sign-in tests against a local Nakama server at Play.Server(). They cover boot setup, guest
 * names, stored sessions, third-party login and linking, being signed out by another device,
 * refused accounts and notifications. OtherClient opens a second client with NakamaStub.ServerKey,
 * so a test can act as another player or device before or while the game signs in. The login UI is
 * driven with Program.Run commands, and results are awaited on Play.Screen text or scene objects.
 */
using System;
using System.Net.Http;
using Nakama;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoginTests
{
    static string NewName()
    {
        return "勇者" + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    static IClient OtherClient()
    {
        return new Client("http", "127.0.0.1", Play.Server(), NakamaStub.ServerKey);
    }

    [Fact]
    public void BootConfiguresOnceAndASecondGameConfigDestroysItself()
    {
        Play.LoginScene();
        Assert.NotNull(NakamaManager.Instance.Client);
        Assert.Equal("gem_reward", AdvertisingManager.Instance.config.gemRewardId);
        Assert.NotNull(UIManager.Instance.littleNewPrefab);
        Assert.NotNull(LoginManager.Instance.OnLoginSucceeded);
        // GameConfig is gone after boot. Loading Scene_Login again must not leave a config behind
        // or replace the Nakama client, which Assert.Same checks by reference.
        Assert.Null(Play.Find<GameConfig>());
        IClient client = NakamaManager.Instance.Client;
        SceneManager.LoadScene("Scene_Login");
        Play.Frames(0.2);
        Assert.Null(Play.Find<GameConfig>());
        Assert.Same(client, NakamaManager.Instance.Client);
    }

    [Fact]
    public void GuestSignInRefusesBadNamesThenStartsANewRun()
    {
        string taken = NewName();
        Play.LoginScene();
        Play.Await(async () =>
        {
            IClient other = OtherClient();
            // Another device account claims the name first, so the name check meets a real clash.
            ISession s = await other.AuthenticateDeviceAsync("taken-" + Guid.NewGuid().ToString("N"));
            await other.UpdateAccountAsync(s, null, taken);
            return true;
        });
        Program.Run("call Mob_Share.AuthorizeGuest");
        Play.Until(() => Play.Find<PlayerNamePanelController>() != null);
        Program.Run("press PlayerNamePanelController.button");
        Assert.Contains("名字不能为空", Play.Screen());
        // 25 characters is over the name limit. Empty, too long and taken names each show a tip
        // and keep the panel open.
        Program.Run("type PlayerNamePanelController.input " + new string('长', 25));
        Program.Run("press PlayerNamePanelController.button");
        Assert.Contains("名字太长了", Play.Screen());
        Program.Run("type PlayerNamePanelController.input " + taken);
        Program.Run("press PlayerNamePanelController.button");
        Play.Until(() => Play.Screen().Contains("名字被占用"));

        Program.Run("type PlayerNamePanelController.input " + NewName());
        Program.Run("press PlayerNamePanelController.button");
        Play.Until(() => Play.Find<C_Client>() != null && C_Date.Instance.Soldier_imgs.Count > 0);
        Assert.Equal(100L, (long)C_Date.Instance.Gold);
        Assert.Equal("小勇者", C_Date.Instance.Soldiers[0].Name);
        Assert.Equal(1000000L, (long)C_Date.Instance.HP);
        // 登录时把本地存档同步到了云端（old_cloud），并读过云存档
        IApiStorageObjects cloud = Play.Await(() => NakamaManager.Instance.Client.ReadStorageObjectsAsync(NakamaManager.Instance.Session,
            new IApiReadStorageObjectId[] { new StorageObjectId { Collection = "daboss", Key = "old_cloud", UserId = NakamaManager.Instance.Session.UserId } }));
        // The read returns one old_cloud object in collection daboss for the session's own user
        // id.
        Assert.Single(cloud.Objects);
    }

    [Fact]
    public void AStoredSessionSignsInAutomatically()
    {
        Play.SignIn(NewName());
        string user = NakamaManager.Instance.Session.UserId;
        Play.Open("Scene_Login");
        Play.Until(() => Play.Find<C_Client>() != null, 10);
        Assert.Equal(user, NakamaManager.Instance.Session.UserId);
    }

    [Fact]
    public void WeChatAndQQSignInAndLinkingQQ()
    {
        Play.LoginScene();
        Program.Run("call Mob_Share.AuthorizeWeChat");
        Play.Until(() => Play.Find<PlayerNamePanelController>() != null);
        // WeChat sign-in builds the user id "0-wechat-" plus the device identifier; QQ later uses
        // "2-qq-".
        Assert.Equal("0-wechat-" + SystemInfo.deviceUniqueIdentifier, LoginManager.Instance.GetUserID());
        string user = NakamaManager.Instance.Session.UserId;
        Program.Run("call Mob_Share.LinkQQ");
        Play.Until(() => Play.Screen().Contains("绑定成功"));
        // 绑定后用 QQ 登录回到同一个账号
        Program.Run("call Mob_Share.AuthorizeQQ");
        Play.Until(() => LoginManager.Instance.GetUserID() == "2-qq-" + SystemInfo.deviceUniqueIdentifier);
        // 等这次登录走完（又到了起名框），不然它会落进下一个测试
        Play.Until(() => UnityEngine.Object.FindObjectsOfType<PlayerNamePanelController>().Length == 2);
        Assert.Equal(user, NakamaManager.Instance.Session.UserId);
    }

    [Fact]
    public void SigningInOnAnotherDeviceSendsThisOneBackToLogin()
    {
        string account = "acct-" + Guid.NewGuid().ToString("N");
        Play.LoginScene();
        Program.Run("call LoginManager.LoginWithCustom " + account);
        Play.Until(() => Play.Find<PlayerNamePanelController>() != null);
        Program.Run("type PlayerNamePanelController.input " + NewName());
        Program.Run("press PlayerNamePanelController.button");
        Play.Until(() => Play.Find<C_Client>() != null);

        // A second socket connection for the same custom account stands for another device. Within
        // 10 seconds the game must drop LoginConfig and C_Client and show the tip.
        ISocket other = Play.Await(async () =>
        {
            IClient client = OtherClient();
            ISession s = await client.AuthenticateCustomAsync(account);
            ISocket socket = Socket.From(client);
            await socket.ConnectAsync(s);
            return socket;
        });
        Play.Until(() => Play.Find<LoginConfig>() == null && Play.Find<C_Client>() == null && Play.Screen().Contains("已在其它设备登录"), 10);
        // The other socket is closed so it does not stay connected into later tests.
        Play.Await(async () => { await other.CloseAsync(); return true; });
    }

    [Fact]
    public void AnAccountRefusedOnEnteringIsNotLeftBehindTheWaitingOverlay()
    {
        // 服务器把账号标成作弊：进游戏被拒，提示之后等待框收起
        string account = "acct-" + Guid.NewGuid().ToString("N");
        Play.LoginScene();
        Play.Await(async () =>
        {
            IClient other = OtherClient();
            ISession s = await other.AuthenticateCustomAsync(account);
            // The account's cloud object is written with isCheating set before the game signs in,
            // so entering the game is refused.
            return await other.WriteStorageObjectsAsync(s, new IApiWriteStorageObject[] { new WriteStorageObject { Collection = "daboss", Key = "cloud", Value = "{\"isCheating\":true}" } });
        });
        Program.Run("call LoginManager.LoginWithCustom " + account);
        Play.Until(() => Play.Find<PlayerNamePanelController>() != null);
        Program.Run("type PlayerNamePanelController.input " + NewName());
        Program.Run("press PlayerNamePanelController.button");
        Play.Until(() => Play.Screen().Contains("存在作弊行为"));
        // After the refusal tip, the signing-in overlay text must be gone and no C_Client may
        // exist.
        Assert.DoesNotContain("正在登录中", Play.Screen());
        Assert.Null(Play.Find<C_Client>());
    }

    [Fact]
    public void NotificationsShowTheirTips()
    {
        Play.SignIn(NewName());
        string user = NakamaManager.Instance.Session.UserId;
        // Notifications go through the server's /stub/notify endpoint for this user id. For code 1
        // the subject's {0} is filled from args, giving 欢迎回来; codes −2 and −3 give the two friend
        // request tips.
        string url = "http://127.0.0.1:" + Play.Server() + "/stub/notify?user_id=" + user;
        using (var http = new HttpClient())
        {
            Play.Await(() => http.PostAsync(url + "&code=1&subject=" + Uri.EscapeDataString("欢迎{0}"), new StringContent("{\"args\":[\"回来\"]}")));
            Play.Until(() => Play.Screen().Contains("欢迎回来"));
            Play.Await(() => http.PostAsync(url + "&code=-2&subject=friend", new StringContent("{}")));
            Play.Until(() => Play.Screen().Contains("添加好友请求"));
            Play.Await(() => http.PostAsync(url + "&code=-3&subject=friend", new StringContent("{}")));
            Play.Until(() => Play.Screen().Contains("接受好友请求"));
        }
    }
}
