/*
 * Entry point for the four coin-pack purchases. The public button handlers pass tier indexes 0–3
 * to the PayController on the same GameObject, and the static ProcessPurchase maps a completed
 * purchase's product ID to in-game grants. The product ID strings are shared with PayController,
 * which sends them to the payment bridge, so both sides match on the same values. For each tier,
 * ProcessPurchase adds to XYC_ChongZhiDuoShao, calls changeXingYunCao and show_buyXYC, and pays a
 * bonus on the first purchase only, tracked per tier in XYC_FirstBuy.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

using I2.Loc;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class IAPController : MonoBehaviour
{
    // 消耗品ID
    public static string kProductIDConsumable = "com.miraLin.daboss.100XYC";
    public static string kProductIDConsumable_two = "com.miraLin.daboss.200XYC";
    public static string kProductIDConsumable_three = "com.miraLin.daboss.500XYC";
    public static string kProductIDConsumable_four = "com.miraLin.daboss.1000XYC";
    // 非消耗品ID
    public static string kProductIDNonConsumable = "nonconsumable";
    // 订阅品ID
    public static string kProductIDSubscription = "subscription";
    
    /// <summary>
    /// When this is true on Android, PayController sends purchases to the native activity and
    /// disables each button's IAPButton.
    /// </summary>
    public bool isIappay;

    public CompleteProject.Purchaser purchaser;

    public PayController payController;

    void Start()
    {
        // Both components are looked up on this GameObject, so PayController must sit next to this
        // script.
        purchaser = this.GetComponent<CompleteProject.Purchaser>();
        payController = this.GetComponent<PayController>();
    }

    /// <summary>
    /// The indexes 0 to 3 in these four handlers select the matching entry in PayController's
    /// consumer array.
    /// </summary>
    public void BuyConsumable()
    {
        //购买【100幸运草】
        payController.showPay(0);
    }

    public void BuyConsumable_two()
    {
        payController.showPay(1);
    }

    public void BuyConsumable_three()
    {
        payController.showPay(2);
    }

    public void BuyConsumable_four()
    {
        payController.showPay(3);
    }

    // 根据支付回调,发放对应物品
    public static void ProcessPurchase(string definitionId)
    {
        // The IDs are compared case-insensitively. Each tier adds the same amount PayController
        // lists as its price (6, 12, 30, 60) and grants a fixed amount (120, 260, 650, 1450).
        if (string.Equals(definitionId, kProductIDConsumable, StringComparison.OrdinalIgnoreCase))
        {
            //支付成功，发放100幸运草
            C_Date.Instance.XYC_ChongZhiDuoShao += 6;
            C_pan_XingYunCao.changeXingYunCao(120);
            C_Client.show_buyXYC(120);
            //第一次购买，赠送50%
            if (C_Date.Instance.XYC_FirstBuy[0] == 0)
            {
                // The flag is set to 1 before the bonus is granted, so each tier's bonus is paid
                // only while its slot in XYC_FirstBuy is still 0.
                C_Date.Instance.XYC_FirstBuy[0] = 1;
                C_pan_XingYunCao.changeXingYunCao(50); //赠送
                C_Client.show_littleNews("首次购买100幸运草，额外获得了50%（50）幸运草~");
            }
        }
        else if (string.Equals(definitionId, kProductIDConsumable_two, StringComparison.OrdinalIgnoreCase))
        {
            C_Date.Instance.XYC_ChongZhiDuoShao += 12;
            C_pan_XingYunCao.changeXingYunCao(260);
            C_Client.show_buyXYC(260);
            if (C_Date.Instance.XYC_FirstBuy[1] == 0)
            {
                C_Date.Instance.XYC_FirstBuy[1] = 1;
                C_pan_XingYunCao.changeXingYunCao(100);
                C_Client.show_littleNews("首次购买200幸运草，额外获得了50%（100）幸运草~");
            }
        }
        else if (string.Equals(definitionId, kProductIDConsumable_three, StringComparison.OrdinalIgnoreCase))
        {
            C_Date.Instance.XYC_ChongZhiDuoShao += 30;
            C_pan_XingYunCao.changeXingYunCao(650);
            C_Client.show_buyXYC(650);
            // The two largest tiers also call C_ShengQi.getAShengQi once per purchase.
            C_ShengQi.getAShengQi();
            if (C_Date.Instance.XYC_FirstBuy[2] == 0)
            {
                C_Date.Instance.XYC_FirstBuy[2] = 1;
                C_pan_XingYunCao.changeXingYunCao(250);
                C_Client.show_littleNews("首次购买500幸运草，额外获得了50%（250）幸运草~");
            }
        }
        else if (string.Equals(definitionId, kProductIDConsumable_four, StringComparison.OrdinalIgnoreCase))
        {
            C_Date.Instance.XYC_ChongZhiDuoShao += 60;
            C_pan_XingYunCao.changeXingYunCao(1450);
            C_Client.show_buyXYC(1450);
            C_ShengQi.getAShengQi();
            if (C_Date.Instance.XYC_FirstBuy[3] == 0)
            {
                C_Date.Instance.XYC_FirstBuy[3] = 1;
                C_pan_XingYunCao.changeXingYunCao(500);
                C_Client.show_littleNews("首次购买1000幸运草，额外获得了50%（500）幸运草~");
                
            }
        }
        else if (string.Equals(definitionId, kProductIDNonConsumable, StringComparison.OrdinalIgnoreCase))
        {
            // The non-consumable and subscription IDs are only logged; nothing is granted for
            // them.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", definitionId));
        }
        else if (string.Equals(definitionId, kProductIDSubscription, StringComparison.OrdinalIgnoreCase))
        {
            // 暂时无订阅项
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", definitionId));
        }
        else
        {
            // 未识别
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", definitionId));
        }
    }
}
