// Scene_Main 的幸运草商店、每日礼包、支付。
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void MainShop(Transform canvas)
    {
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
}
