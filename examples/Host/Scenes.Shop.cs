// Scene_Main 的幸运草商店、每日礼包、支付。
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the C_pan_XingYunCao shop with its daily gift data, item prefab and popup, then the
    /// share, redeem and exchange code objects, and the IAPPanel payment object.
    /// </summary>
    static void MainShop(Transform canvas)
    {
        C_pan_XingYunCao xingYunCao = Add<C_pan_XingYunCao>(canvas, "pan_XingYunCao");
        // Makes twelve Images, img_XYC_yongBing0 to img_XYC_yongBing11.
        xingYunCao.img_XYC_yongBing = Many<Image>(xingYunCao.transform, "img_XYC_yongBing", 12);
        xingYunCao.dailyGiftData = new List<DailyGiftData>();
        // Seven gifts whose index runs 0 to 6 in array order, with des taken from this list.
        string[] gifts = { "50幸运草", "一堆金币", "两个天赐宝箱", "30幸运草", "40幸运草", "60幸运草", "一件圣器" };
        for (int i = 0; i < gifts.Length; i++)
            xingYunCao.dailyGiftData.Add(new DailyGiftData { index = i, des = gifts[i] });
        // The path Button_Claim/buttonText makes Prefab create Button_Claim, a Button by its
        // prefix, and under it buttonText, a Text because it ends with Text. The Find calls below
        // use the same paths.
        DailyGiftItem item = Prefab<DailyGiftItem>("dailyGiftItem", "image", "text", "dayText", "Button_Claim/buttonText");
        item.image = item.transform.Find("image").GetComponent<Image>();
        item.text = item.transform.Find("text").GetComponent<Text>();
        item.dayText = item.transform.Find("dayText").GetComponent<Text>();
        item.button = item.transform.Find("Button_Claim").GetComponent<Button>();
        item.buttonText = item.transform.Find("Button_Claim/buttonText").GetComponent<Text>();
        xingYunCao.dailyGiftItemGameObjectPrefab = item.gameObject;
        // 每日礼包弹框：平时关着，可领时由 UpdateTimeStampToDailyGift 打开
        xingYunCao.dailyGiftUITransform = Add<Image>(canvas, "dailyGiftUI").transform;
        xingYunCao.dailyGiftContentTransform = Add<Image>(xingYunCao.dailyGiftUITransform, "content").transform;
        xingYunCao.dailyGiftUITransform.gameObject.SetActive(false);

        // 分享、兑换码、生成兑换码（检查码是服务器替身配置的那个）
        Add<ShareBehaviour>(canvas, "btn_Share");
        Add<DuiHuanController>(canvas, "pan_DuiHuan");
        ExchangeCodeController exchange = Add<ExchangeCodeController>(canvas, "pan_ExchangeCode");
        exchange.checkCode = NakamaStub.ExchangeCheckCode;
        // Under the naming rule, text gets a Text and Button_Copy gets a Button.
        exchange.exchangeCodeViewPrefab = Prefab<ExchangeCodeViewController>("exchangeCodeView", "text", "Button_Copy");
        exchange.exchangeCodeViewPrefab.text = exchange.exchangeCodeViewPrefab.transform.Find("text").GetComponent<Text>();
        exchange.exchangeCodeViewPrefab.button = exchange.exchangeCodeViewPrefab.transform.Find("Button_Copy").GetComponent<Button>();

        // 支付：监听对象 IAPPanel（安卓的支付回调按名字找它）
        IAPController iap = Add<IAPController>(canvas, "IAPPanel");
        // The Purchaser, PayController, PayController_old and PayListener components all sit on
        // the IAPPanel object itself. PayController gets buttons btn_Buy0 to btn_Buy3.
        iap.isIappay = true;
        iap.purchaser = iap.gameObject.AddComponent<CompleteProject.Purchaser>();
        iap.payController = iap.gameObject.AddComponent<PayController>();
        iap.payController.buttons = Many<Button>(iap.transform, "btn_Buy", 4);
        iap.gameObject.AddComponent<PayController_old>();
        iap.gameObject.AddComponent<PayListener>();
        // Toast is a bare Text directly under the canvas.
        Add<Text>(canvas, "Toast");
    }
}
