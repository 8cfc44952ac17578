// 宿主的场景搭建：引擎的场景文件不在这里，每个场景由这里把脚本挂到 GameObject 上，
// 设好场景里的数组、列表、标志和数据，并搭出代码按名字查找子物体的几个预制体。
// 没设的引用由引擎替身补空白占位对象。
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Scene_Login", BuildLogin);
        Engine.RegisterScene("Scene_Main", BuildMain);
        Engine.RegisterScene("Scene_null", () => Add<Scene_null>(null, "Scene_null"));
    }

    static void BuildLogin()
    {
        Add<Canvas>(null, "Canvas");
        GameObject config = new GameObject("GameConfig");
        config.AddComponent<AdvertisingConfig>().AndroidConfig = new AdvertisingConfigData { gemRewardId = "gem_reward" };
        config.AddComponent<GameDataConfig>();
        config.AddComponent<LoginConfig>();
        config.AddComponent<NakamaConfig>().mainServerConfig = new NakamaConfigData { port = NakamaStub.Port, server_key = NakamaStub.ServerKey };
        UIConfig ui = config.AddComponent<UIConfig>();
        ui.littleNewPrefab = Prefab<Image>("littleNew", "Text");
        ui.conformUIPrefab = Prefab<Image>("conformUI", "Image_UI/Text", "Image_UI/Button_Yes", "Image_UI/Button_No");
        ui.waitingUIPrefab = Prefab<Image>("waitingUI", "Text");
        ui.playerNamePrefab = Prefab<PlayerNamePanelController>("playerNameUI", "Text", "button");
        ui.playerNamePrefab.input = Add<InputField>(ui.playerNamePrefab.transform, "input");
        ui.playerNamePrefab.button = ui.playerNamePrefab.transform.Find("button").GetComponent<Button>();
        config.AddComponent<GameConfig>();
        Add<Mob_Share>(null, "Mob_Share").gameObject.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
    }

    static void BuildMain()
    {
        Transform canvas = Add<Canvas>(null, "Canvas").transform;
        Add<BOSSSprite>(null, "BOSSSprite");
        Add<NumSprite>(null, "NumSprite");
        Add<SoldierSprite>(null, "SoldierSprite");
        Add<ShengQiSprite>(null, "ShengQiSprite");
        Add<ZiYuanSprite>(null, "ZiYuanSprite");

        C_Client client = Add<C_Client>(canvas, "Client");
        client.Win_public = Add<C_Win>(canvas, "Win").gameObject;
        client.Win_public.SetActive(false);

        C_pan_Soldier soldier = Add<C_pan_Soldier>(canvas, "pan_Soldier");
        soldier.img_aSoldier_perfab_public = Prefab<Image>("img_aSoldier", "img_pic", "txt_name", "txt_lv_num", "txt_atk_num", "txt_attcd_num", "txt_skills");
        soldier.img_aSoldier_perfab_public.gameObject.AddComponent<Button>();
        soldier.img_aSoldier_perfab_public.gameObject.AddComponent<ButtonClick>();

        C_pan_ZiYuan ziYuan = Add<C_pan_ZiYuan>(canvas, "pan_ZiYuan");
        ziYuan.txt_ziYuans_public = Many<Text>(ziYuan.transform, "txt_ziYuans", 6);
        ziYuan.txt_buildings_public = Many<Text>(ziYuan.transform, "txt_buildings", 6);
        ziYuan.txt_ziYuans_inGuYong_public = Many<Text>(ziYuan.transform, "txt_ziYuans_inGuYong", 6);

        C_ShengQi shengQi = Add<C_ShengQi>(canvas, "pan_ShengQi");
        shengQi.img_aShengQi_perfab_public = Prefab<Image>("img_aShengQi", "Image", "Text_Name", "Text_Lv");
        shengQi.img_aShengQi_perfab_public.gameObject.AddComponent<Button>();
        shengQi.img_aShengQi_perfab_public.gameObject.AddComponent<ButtonClick_ShengQi>();

        Add<C_Book>(canvas, "pan_Book");

        C_pan_XingYunCao xingYunCao = Add<C_pan_XingYunCao>(canvas, "pan_XingYunCao");
        xingYunCao.img_XYC_yongBing = Many<Image>(xingYunCao.transform, "img_XYC_yongBing", 12);
        xingYunCao.dailyGiftData = new List<DailyGiftData>();
        string[] gifts = { "50幸运草", "一堆金币", "两个天赐宝箱", "30幸运草", "40幸运草", "60幸运草", "一件圣器" };
        for (int i = 0; i < gifts.Length; i++)
            xingYunCao.dailyGiftData.Add(new DailyGiftData { index = i, des = gifts[i] });
        DailyGiftItem item = Prefab<DailyGiftItem>("dailyGiftItem", "image", "text", "dayText", "button/buttonText");
        item.image = item.transform.Find("image").GetComponent<Image>();
        item.text = item.transform.Find("text").GetComponent<Text>();
        item.dayText = item.transform.Find("dayText").GetComponent<Text>();
        item.button = item.transform.Find("button").GetComponent<Button>();
        item.buttonText = item.transform.Find("button/buttonText").GetComponent<Text>();
        xingYunCao.dailyGiftItemGameObjectPrefab = item.gameObject;

        Add<C_pan_GuYong>(canvas, "pan_GuYong");
        Add<C_JinHua>(canvas, "pan_JinHua");

        // 支付：监听对象 IAPPanel（安卓的支付回调按名字找它）
        IAPController iap = Add<IAPController>(canvas, "IAPPanel");
        iap.isIappay = true;
        iap.purchaser = iap.gameObject.AddComponent<CompleteProject.Purchaser>();
        iap.payController = iap.gameObject.AddComponent<PayController>();
        iap.payController.buttons = Many<Button>(iap.transform, "btn_Buy", 4);
        iap.gameObject.AddComponent<PayController_old>();
        iap.gameObject.AddComponent<PayListener>();
        Add<Text>(canvas, "Toast");
    }

    static T Add<T>(Transform parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent) go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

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
        T root = Add<T>(null, name);
        foreach (string path in children)
        {
            Transform parent = root.transform;
            foreach (string part in path.Split('/'))
            {
                Transform child = parent.Find(part);
                if (!child)
                {
                    child = new GameObject(part).transform;
                    child.SetParent(parent);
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
        Engine.Prefab(root.gameObject);
        return root;
    }
}
