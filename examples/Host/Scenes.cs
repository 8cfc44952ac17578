// 宿主的场景搭建：引擎的场景文件不在这里，每个场景由这里把脚本挂到 GameObject 上，
// 设好场景里的数组、列表、标志和数据，并搭出代码按名字查找子物体的几个预制体。
// 没设的引用由引擎替身补空白占位对象。
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Maps each scene name to its builder; Program opens Scene_Login by this name. Scene_null gets
    /// only its own component on a root object.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Scene_Login", BuildLogin);
        Engine.RegisterScene("Scene_Main", BuildMain);
        Engine.RegisterScene("Scene_null", () => Add<Scene_null>(null, "Scene_null"));
    }

    static void BuildLogin()
    {
        // The login scene is a Canvas plus one GameConfig object holding every config component.
        // NakamaConfig takes its port and server key from NakamaStub.
        Add<Canvas>(null, "Canvas");
        GameObject config = new GameObject("GameConfig");
        config.AddComponent<AdvertisingConfig>().AndroidConfig = new AdvertisingConfigData { gemRewardId = "gem_reward" };
        config.AddComponent<GameDataConfig>();
        config.AddComponent<LoginConfig>();
        config.AddComponent<NakamaConfig>().mainServerConfig = new NakamaConfigData { port = NakamaStub.Port, server_key = NakamaStub.ServerKey };
        UIConfig ui = config.AddComponent<UIConfig>();
        // conformUI's paths share Image_UI, which is created once, with Text, Button_Yes and
        // Button_No under it.
        ui.littleNewPrefab = Prefab<Image>("littleNew", "Text");
        ui.conformUIPrefab = Prefab<Image>("conformUI", "Image_UI/Text", "Image_UI/Button_Yes", "Image_UI/Button_No");
        ui.waitingUIPrefab = Prefab<Image>("waitingUI", "Text");
        ui.playerNamePrefab = Prefab<PlayerNamePanelController>("playerNameUI", "Text", "button");
        ui.playerNamePrefab.input = Add<InputField>(ui.playerNamePrefab.transform, "input");
        ui.playerNamePrefab.button = ui.playerNamePrefab.transform.Find("button").GetComponent<Button>();
        config.AddComponent<GameConfig>();
        Add<Mob_Share>(null, "Mob_Share").gameObject.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
    }

    /// <summary>
    /// All four parts add to one shared Canvas, in the order battle, panels, shop, book.
    /// </summary>
    static void BuildMain()
    {
        Transform canvas = Add<Canvas>(null, "Canvas").transform;
        MainBattle(canvas);
        MainPanels(canvas);
        MainShop(canvas);
        MainBook(canvas);
    }

    /// <summary>
    /// With a null parent the new object stays a scene root. The added component is returned.
    /// </summary>
    static T Add<T>(Transform parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent) go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Appends the index to each name: Many&lt;Text&gt;(t, "txt_buildings", 6) makes txt_buildings0
    /// to txt_buildings5.
    /// </summary>
    static T[] Many<T>(Transform parent, string name, int n) where T : Component
    {
        T[] list = new T[n];
        for (int i = 0; i < n; i++)
            list[i] = Add<T>(parent, name + i);
        return list;
    }

    // 预制体：根上挂 T，children 按路径建子物体（名字以 txt_/Text 开头的挂 Text，以 Button 开头的挂 Button，其余挂 Image）
    static T Prefab<T>(string name, params string[] children) where T : Component
    {
        // The root gets T and has no parent.
        T root = Add<T>(null, name);
        foreach (string path in children)
        {
            Transform parent = root.transform;
            foreach (string part in path.Split('/'))
            {
                // Each path segment is looked up under the current parent first, so a shared
                // prefix such as Button_Claim is created once, and only new objects get a
                // component.
                Transform child = parent.Find(part);
                if (!child)
                {
                    child = new GameObject(part).transform;
                    child.SetParent(parent);
                    // The Text test comes before the Button test, so buttonText becomes a Text,
                    // while Button_Claim and button become Buttons.
                    if (part.StartsWith("txt_") || part.StartsWith("Text") || part.EndsWith("Text") || part == "text")
                        child.gameObject.AddComponent<Text>();
                    else if (part.StartsWith("Button") || part == "button")
                        child.gameObject.AddComponent<Button>();
                    else
                        child.gameObject.AddComponent<Image>();
                }
                parent = child;
            }
        }
        // The root goes to Engine.Prefab only after every child path exists.
        Engine.Prefab(root.gameObject);
        return root;
    }
}
