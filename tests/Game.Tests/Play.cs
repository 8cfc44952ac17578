using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 测试用：每个测试一个新的存档目录（一台新“设备”），经宿主的场景搭建打开场景并跑帧。
/// </summary>
static class Play
{
    public static string NewDevice()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        return dir;
    }

    public static void Open(string scene)
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Start(scene);
        Frames(0.1);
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
        Assert.True(Engine.RunUntil(done, timeout), "timed out");
    }

    public static T Find<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }
}
