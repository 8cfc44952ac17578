/*
 * Test harness shared by every test class. It gives each test a fresh data directory and device id
 * through environment variables, restarts the engine, opens a scene through the host's scene
 * setup, and runs frames until a condition holds or a timeout fails the test. One NakamaStub
 * server is started on first use and kept in a static field for the whole process. Tests usually
 * call NewRun for an offline main scene, or SignIn, which chains Server, NewDevice, Open and a
 * guest login, before inspecting C_Date.Instance.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 测试用：每个测试一个新的存档目录（一台新“设备”），经宿主的场景搭建打开场景并跑帧。
/// </summary>
static class Play
{
    /// <summary>
    /// Stays null until the first Server call; every later call reuses it, so the port stays fixed
    /// for the process.
    /// </summary>
    static Microsoft.AspNetCore.Builder.WebApplication server;

    /// <summary>新“设备”：新的存档目录和设备号。</summary>
    public static string NewDevice()
    {
        // Only sets environment variables; callers always run it before Open. Each call draws a
        // new GUID, so no save directory or device id is reused.
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Environment.SetEnvironmentVariable("GAME_DEVICE_ID", "device-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        return dir;
    }

    /// <summary>重开游戏（进程级的静态保留，如同引擎里重开一次应用）再打开场景。</summary>
    public static void Open(string scene)
    {
        // 像退出应用一样：先发 OnApplicationQuit（断开 socket），再清掉所有对象
        Engine.Quit();
        // Lets 0.05 s of frames run between Quit and Reset, so work started by the quit step gets
        // frames before all objects are cleared.
        Frames(0.05);
        Engine.Reset();
        // Sets the private static GameConfig.needConfig back to true by reflection, since a static
        // field keeps its value across tests in one process.
        typeof(GameConfig).GetField("needConfig", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        Scenes.Register();
        Engine.Start(scene);
        Frames(0.1);
        // 主场景：C_Client 等一帧才摆兵、读档
        if (scene == "Scene_Main")
            Until(() => C_Date.Instance != null && C_Date.Instance.Soldier_imgs.Count > 0);
    }

    /// <summary>服务器替身：整个测试进程一个，监听一个空闲端口。</summary>
    public static int Server()
    {
        if (server == null)
        {
            // Binding to port 0 makes the OS pick a free loopback port; it is read, released,
            // published in NAKAMA_PORT, and the stub then starts on it.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Environment.SetEnvironmentVariable("NAKAMA_PORT", port.ToString());
            server = NakamaStub.Start(port);
        }
        return NakamaStub.Port;
    }

    /// <summary>新设备打开登录场景。</summary>
    public static void LoginScene()
    {
        // Order matters: the server port and the new device must be set before the login scene
        // opens.
        Server();
        NewDevice();
        Open("Scene_Login");
    }

    /// <summary>游客登录，起名，进入主场景。</summary>
    public static void SignIn(string name)
    {
        LoginScene();
        // Guest sign-in runs through host commands: authorize, wait for the name panel, type and
        // press, then wait until the main scene has its client and soldier images.
        Program.Run("call Mob_Share.AuthorizeGuest");
        Until(() => Find<PlayerNamePanelController>() != null);
        Program.Run("type PlayerNamePanelController.input " + name);
        Program.Run("press PlayerNamePanelController.button");
        Until(() => Find<C_Client>() != null && C_Date.Instance != null && C_Date.Instance.Soldier_imgs.Count > 0);
    }

    /// <summary>屏幕上的字（宿主的 screen 命令）。</summary>
    public static string Screen()
    {
        return Program.Screen();
    }

    /// <summary>在线程池上跑一个异步调用（主线程的同步上下文只在跑帧时处理续体），跑帧等它完成。</summary>
    public static T Await<T>(Func<System.Threading.Tasks.Task<T>> call)
    {
        var task = System.Threading.Tasks.Task.Run(call);
        // Frames are pumped while waiting instead of blocking on Result, so continuations posted
        // to the main thread can run. After 10 s the test fails with "timed out"; a faulted task
        // rethrows from Result inside an AggregateException.
        Until(() => task.IsCompleted, 10);
        return task.Result;
    }

    /// <summary>新设备上开一局：Scene_Main 载入完毕（C_Client 等一帧后才摆兵读档）。</summary>
    public static void NewRun()
    {
        NewDevice();
        Open("Scene_Main");
    }

    public static void Frames(double seconds)
    {
        Engine.Run(seconds);
    }

    public static void Until(Func<bool> done, double timeout = 5)
    {
        // Fails with "timed out" if the condition is still false after timeout seconds of frames,
        // 5 by default.
        Assert.True(Engine.RunUntil(done, timeout), "timed out");
    }

    public static T Find<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }
}
