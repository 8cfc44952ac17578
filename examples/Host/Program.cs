// 宿主示例：代替引擎启动游戏。登记场景，打开 Scene_Login，实时跑帧，
// 从标准输入一行一条地读命令（见 README），Debug.Log 直接打印到标准输出。
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Starts an in-process server with NakamaStub.Start only when nothing answers on
    /// NakamaStub.Port. It then registers the scenes, opens Scene_Login, and runs one command and
    /// then one frame until input ends, quit is read, or the engine asks to quit. The server is
    /// stopped at the end only if this process started it.
    /// </summary>
    public static void Main()
    {
        // 没有服务器在听就在进程内起一个服务器替身
        Microsoft.AspNetCore.Builder.WebApplication server = null;
        // Listening is only a TCP connect probe. BuildLogin sets the login config's port from the
        // same NakamaStub.Port, so the client reaches whichever server answers there.
        if (!Listening(NakamaStub.Port))
            server = NakamaStub.Start(NakamaStub.Port);
        Scenes.Register();
        Engine.Start("Scene_Login");
        // 先跑一帧：各脚本的 Start 设好回调，第一条命令才有人接
        Engine.Frame();
        string line;
        // QuitRequested is checked before each read, so a quit raised by the frame after the last
        // command ends the session without taking another line. ReadLine returning null at end of
        // input also ends it.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped before the frame step, so they
            // never advance the game.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // quit leaves the loop without running a frame; Engine.Quit below still runs.
            if (line == "quit") break;
            try
            {
                Run(line);
            }
            catch (Exception ex)
            {
                // A failing command prints one line starting with ! and the loop goes on. The
                // inner exception is preferred because MethodInfo.Invoke in Call wraps the
                // target's own exception.
                Console.WriteLine("! " + (ex.InnerException ?? ex).Message);
            }
            // One frame follows every command, failed ones included, so callbacks the command set
            // off run before the next line is read.
            Engine.Frame();
        }
        Engine.Quit();
        // StopAsync runs on a pool task and Main waits on it, blocking until the server has
        // stopped.
        if (server != null)
            System.Threading.Tasks.Task.Run(() => server.StopAsync()).Wait();
    }

    static bool Listening(int port)
    {
        try
        {
            using (var client = new System.Net.Sockets.TcpClient())
            {
                client.Connect("127.0.0.1", port);
                return true;
            }
        }
        catch (System.Net.Sockets.SocketException)
        {
            return false;
        }
    }

    /// <summary>
    /// Splits into at most three words: command, target, and a rest that keeps its inner spaces.
    /// For example, "type PlayerNamePanelController.input hello world" gives rest "hello world". A
    /// missing target makes words[1] throw, and Main reports it.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 2 ? words[2] : "";
        switch (words[0])
        {
            case "wait":
                // The seconds are parsed as a double and handed to Engine.Run; the usual frame
                // still follows.
                Engine.Run(double.Parse(words[1]));
                break;
            case "screen":
                Console.Write(Screen());
                break;
            case "call":
                // Arguments after the method name are split on single spaces. With no rest, an
                // empty array lets optional parameters take their defaults.
                Call(words[1], words.Length > 2 ? rest.Split(' ') : new string[0]);
                break;
            case "click":
                // n is zero-based and defaults to 0, so "click Button_Claim 1" presses the second
                // active Button_Claim in Engine.Objects order.
                int n = words.Length > 2 ? int.Parse(rest) : 0;
                Press(Find(words[1], n).GetComponent<Button>());
                break;
            case "press":
                // press, type and toggle reach their control through a field written as
                // Type.field, so the control needs no unique object name.
                Press((Button)Field(words[1]));
                break;
            case "type":
                ((InputField)Field(words[1])).text = rest;
                break;
            // Any word other than on, including a missing one, sets isOn to false.
            case "toggle":
                ((Toggle)Field(words[1])).isOn = rest == "on";
                break;
            default:
                // Unknown commands only print a message; Main still runs a frame after them.
                Console.WriteLine("! unknown command: " + words[0]);
                break;
        }
    }

    // 引擎不响应不可交互的按钮
    static void Press(Button button)
    {
        // The exception turns into a ! line in Main, and no listener runs.
        if (!button.interactable) throw new Exception("not interactable");
        // Calls the listeners added by the scene builders directly, with no input event involved.
        button.onClick.Invoke();
    }

    /// <summary>屏幕上的字：每个显示中的 Text，按对象路径。</summary>
    public static string Screen()
    {
        // Lists each active object that has a non-empty Text as its full path, a colon and the
        // text, in Engine.Objects order. Newlines become " / " so each Text fits on one output
        // line.
        var sb = new System.Text.StringBuilder();
        foreach (GameObject go in Engine.Objects)
        {
            Text t = go.GetComponent<Text>();
            // The implicit bool test on t skips objects without a Text. activeInHierarchy also
            // drops texts under an inactive parent, such as a hidden panel.
            if (t && go.activeInHierarchy && !string.IsNullOrEmpty(t.text))
                sb.Append(Path(go.transform)).Append(": ").AppendLine(t.text.Replace("\n", " / "));
        }
        return sb.ToString();
    }

    /// <summary>
    /// Recurses to the parent first, so the path reads from the root down, for example
    /// Canvas/Win/img_background_perfab/txt_GameTime. A root object gives just its name.
    /// </summary>
    static string Path(Transform t)
    {
        return t.parent ? Path(t.parent) + "/" + t.name : t.name;
    }

    /// <summary>
    /// Only active objects are counted; fewer than n+1 matches throws.
    /// </summary>
    static GameObject Find(string name, int n)
    {
        GameObject[] found = Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).ToArray();
        if (found.Length <= n) throw new Exception("no active object " + name);
        return found[n];
    }

    /// <summary>
    /// Takes the first component, in Engine.Objects order, whose type's short name matches. Failing
    /// that, it looks the name up in C_Client's assembly, so only types outside a namespace
    /// resolve. If the found type's base class is generic, it reads the public static Instance
    /// property, which FlattenHierarchy lets it find on the base.
    /// </summary>
    static Component Component(string typeName)
    {
        foreach (GameObject go in Engine.Objects)
        {
            Component c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == typeName);
            if (c) return c;
        }
        Type type = typeof(C_Client).Assembly.GetType(typeName);
        if (type != null && type.BaseType != null && type.BaseType.IsGenericType)
            return (Component)type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
        throw new Exception("no " + typeName + " in the scene");
    }

    /// <summary>
    /// target is Type.Method. The first public instance method of that name is taken if it has at
    /// least as many parameters as arguments and no more required ones. For example, two arguments
    /// match M(int a, string b, bool c = false), and c gets false. Each string is converted with
    /// Convert.ChangeType.
    /// </summary>
    static void Call(string target, string[] args)
    {
        string[] parts = target.Split('.');
        Component c = Component(parts[0]);
        // 同按钮的 OnClick 一样只够得着公开的实例方法；可省略的参数取默认值
        MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x => x.Name == parts[1] && x.GetParameters().Length >= args.Length && x.GetParameters().Count(p => !p.IsOptional) <= args.Length);
        if (m == null) throw new Exception("no public instance method " + target);
        object[] values = m.GetParameters().Select((p, i) => i < args.Length ? Convert.ChangeType(args[i], p.ParameterType) : p.DefaultValue).ToArray();
        m.Invoke(c, values);
    }

    /// <summary>
    /// Reads a public or private instance field named after the dot from the component that
    /// Component finds; the caller casts the result.
    /// </summary>
    static object Field(string target)
    {
        string[] parts = target.Split('.');
        Component c = Component(parts[0]);
        return c.GetType().GetField(parts[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
    }
}
