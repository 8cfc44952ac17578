/*
 * Runs a shop panel that spends the XingYunCao balance kept on C_Date.Instance, and that pays out
 * XingYunCao for an ad view and through a daily gift. Paid items follow two steps: a click handler
 * checks the price and calls Buy_allThing, which stores costHow and BuyWhat and opens a
 * confirmation dialog. BuyYes then applies the effect, charges through changeXingYunCao (which
 * also saves) and clears the pending state through BuyNo. Start copies inspector references into
 * static fields for the static helpers, and goShow starts self-rescheduling Timer.Wait loops. The
 * daily gift compares a server timestamp with a claim time in SavePrefsManager and rechecks from a
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using static DailyGiftItem;
using Action = System.Action;

/// <summary>
/// The static UI fields below hold the references of whichever instance ran Start last, because
/// firstSet overwrites them on every Start.
/// </summary>
public class C_pan_XingYunCao : MonoBehaviour
{
    /// <summary>
    /// Key of the item waiting for confirmation. BuyYes switches on it, and if it is still
    /// non-empty after the purchase it is sent as the analytics value. BuyNo resets it, and so does
    /// any refused purchase.
    /// </summary>
    private string BuyWhat = "";//购买的物品
    public GameObject Content_showSoldier;

    public Text txt_XingYunCao_num_public;//显示幸运草数量
    /// <summary>
    /// Static mirrors of the public inspector fields, filled by firstSet. Static methods such as
    /// show_XingYunCao, close_BuyXYC and show_yiDuiJinBi write through them, so they stay null
    /// until Start has run.
    /// </summary>
    private static Text txt_XingYunCao_num;
    public Text txt_XingYunCao_num_public_Buy;//显示幸运草数量
    private static Text txt_XingYunCao_num_Buy;
    public Text txt_yiDuiJinBi_num_public;//显示获得金币数量
    private static Text txt_yiDuiJinBi_num;
    public Text txt_TV_public;//显示广告引导听
    private static Text txt_TV;
    public Text txt_FX_public;//显示分享引导听
    private static Text txt_FX;
    /// <summary>
    /// Cost and description labels indexed by shop slot 0–11. That is the same index used by
    /// xyc_toGuYong, img_XYC_yongBing and C_Date.Instance.XYC_haveGuYong.
    /// </summary>
    public Text[] txt_YongBingHuaFei = new Text[12];//显示雇佣兵花费
    public Image[] img_XYC_yongBing;//
    public Image img_XYC_HuangJinZhiXin;//
    public Image Image_BuyXYC;//
    private static Image Image_BuyXYC_static;
    public Image Image_XYCBuyThing_ask;
    public Text txt_XYCBuyThingTitle_ask;
    /// <summary>
    /// Price of the pending purchase. It is 0 when a mercenary bought earlier is re-hired or when a
    /// purchase is refused, so the charge in BuyYes is then 0.
    /// </summary>
    private int costHow = 0;
    public Image img_buyOKnews_ShengQi;
    public Image img_buyOK_ShengQi_tuXiang;
    public Text txt_buyOK_ShengQi;
    public Button buyXYCButton;
    public Image image_buyXYC_Info;
    private static Image image_buyXYC_Info_static;
    public Text text_buyXYC_Info;
    /// <summary>
    /// Order matters here: firstSet must fill the static fields before goShow's delayed callback
    /// and UpdateTimeStampToDailyGift touch them. The buy button is hidden on GOOGLEPLAY, where
    /// click_open_BuyXYC shows an info panel instead of the purchase page.
    /// </summary>
    private void Start()
    {
        firstSet();
        goShow();
        UpdateTimeStampToDailyGift();
        if (buyXYCButton != null)
        {
            if (GameDataManager.Instance.androidPlatform == AndroidPlatform.GOOGLEPLAY)
                buyXYCButton.gameObject.SetActive(false);
            else
                buyXYCButton.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Copies each public inspector reference into its static twin so that static methods can reach
    /// this instance's UI without holding the instance.
    /// </summary>
    void firstSet() {
        txt_XingYunCao_num = txt_XingYunCao_num_public;
        txt_XingYunCao_num_Buy = txt_XingYunCao_num_public_Buy;
        txt_yiDuiJinBi_num = txt_yiDuiJinBi_num_public;
        txt_TV = txt_TV_public;
        Image_BuyXYC_static = Image_BuyXYC;
        txt_FX = txt_FX_public;
        image_buyXYC_Info_static = image_buyXYC_Info;
    }

    /// <summary>
    /// Refreshes the panel after a 1.2 s delay and starts the two periodic loops. Each call
    /// schedules its own pair of loops, because neither loop checks whether another is already
    /// running.
    /// </summary>
    public void goShow()
    {
        Timer.Wait(1.2f, () =>
        {
        // Balance label first, then the 5 s balance loop and the 1 s cooldown loop; both loops
        // keep rescheduling themselves from their own callbacks.
        show_XingYunCao();
        timeToTimeShowXYC();
        costAndShowTVcd();
            //已购买过的物品
            if (C_Date.Instance.XYC_GouMaiJiLu[5] == 1)
                txt_YongBingHuaFei[0].text = LanguageUtils.GetTranslation("花费：0幸运草{0}冰之女儿，不停地吹出冰花。","\n");
            // Record slots 5–8 and 10–17 flag mercenaries bought earlier. Their labels are
            // rewritten with a cost of 0 because xyc_toGuYong lets them be re-hired for free. Slot
            // 9 is skipped since OnShowAdsSuccess counts ad rewards there, so label i maps to
            // record slot i+5 for i below 4 and to i+6 from 4 on (label 4 → slot 10).
            if (C_Date.Instance.XYC_GouMaiJiLu[6] == 1)
                txt_YongBingHuaFei[1].text = LanguageUtils.GetTranslation("需要：传说剑卫 ，0幸运草{0}远古凶兽，拥有传说剑卫后，才能将其制服。","\n");
            if (C_Date.Instance.XYC_GouMaiJiLu[7] == 1)
                txt_YongBingHuaFei[2].text = LanguageUtils.GetTranslation("需要：大法师 ，0幸运草{0}掌控时间奥妙的魔神，由大法师通过时之魔阵，召唤现身。","\n");
            if (C_Date.Instance.XYC_GouMaiJiLu[8] == 1)
                txt_YongBingHuaFei[3].text = LanguageUtils.GetTranslation("需要：圣天使 ，0幸运草{0}传说是万魔之子，受圣天使所感化。","\n");
            if (C_Date.Instance.XYC_GouMaiJiLu[10] == 1)
                txt_YongBingHuaFei[4].text = LanguageUtils.GetTranslation("需要：惩戒天使 ，0幸运草{0}神兽之一，能带来无尽的财富。","\n");
            if (C_Date.Instance.XYC_GouMaiJiLu[11] == 1)
                txt_YongBingHuaFei[5].text = LanguageUtils.GetTranslation("需要：冰霜女皇 ，0幸运草{0}冰之国度的国宝。","\n");
            if (C_Date.Instance.XYC_GouMaiJiLu[12] == 1)
                txt_YongBingHuaFei[6].text = LanguageUtils.GetTranslation("需要：打倒圣空龙 ，0幸运草{0}傲视万物的圣空龙化身。","\n");
            if (C_Date.Instance.XYC_GouMaiJiLu[13] == 1)
                txt_YongBingHuaFei[7].text = LanguageUtils.GetTranslation("需要：传说剑卫 ，0幸运草{0}人类的传奇，西方大陆的统治者，弗尔大帝。","\n");
            if (C_Date.Instance.XYC_GouMaiJiLu[14] == 1)
                txt_YongBingHuaFei[8].text = LanguageUtils.GetTranslation("需要：远古龙鲨 ，0幸运草{0}前往远古世界的钥匙。雇佣时，随机获得2个技能。","\n");
            if (C_Date.Instance.XYC_GouMaiJiLu[15] == 1)
                txt_YongBingHuaFei[9].text = "需要：0幸运草\n能帮你理财的猫商人。";
            if (C_Date.Instance.XYC_GouMaiJiLu[16] == 1)
                txt_YongBingHuaFei[10].text = "需要：大法师 ，0幸运草\n蕴藏着禁忌能量的魔女，大法师偶然间解除了她的封印。";
            if (C_Date.Instance.XYC_GouMaiJiLu[17] == 1)
                txt_YongBingHuaFei[11].text = "需要：时之魔神 ，0幸运草\n时之魔神的双生兄弟，掌握巫与魔的奥妙。";
            // Removes the card of every mercenary currently held through this shop. change_Content
            // below counts the same XYC_haveGuYong flags, so the list height matches the cards
            // that remain.
            for (int i = 0; i < 12; i++)
            {
                if (C_Date.Instance.XYC_haveGuYong[i] == 1)
                {
                    destroyYongBing(i);
                }
            }
            //购买状态物
		    
            if (C_Date.Instance.XYC_HuangJinZhiXin == 1)
                buyEffect_xyc_HuangJinZhiXin();
            change_Content();
        });
    }
    /// <summary>
    /// Redraws the balance every 5 s by scheduling itself again from its own callback; there is no
    /// stop condition in this method.
    /// </summary>
    private void timeToTimeShowXYC()//定时刷新幸运草
    {
        Timer.Wait(5, () =>
        {
        show_XingYunCao();
            timeToTimeShowXYC();
        });
    }
    /// <summary>
    /// Writes the same balance into the panel label and the purchase-page label; needs firstSet to
    /// have filled both static fields.
    /// </summary>
    public static void show_XingYunCao()
    {
        txt_XingYunCao_num.text = C_Date.Instance.XingYunCao+"";
        txt_XingYunCao_num_Buy.text = C_Date.Instance.XingYunCao+"";
    }
    /// <summary>
    /// Every balance change in this class passes through here: it adds how (negative to spend),
    /// redraws and saves with C_SaveLoad.toSaveGame(true, false). No lower bound is checked here,
    /// so callers compare the price first, as BuyYes does with costHow.
    /// </summary>
    public static void changeXingYunCao(int how)
    {
        C_Date.Instance.XingYunCao += how;
        show_XingYunCao();
        C_SaveLoad.toSaveGame(true, false);
    }
    /// <summary>
    /// Sets the soldier list to width 620 and height 1815 minus 100 for each mercenary held through
    /// this shop. With 3 held the height is 1815 − 300 = 1515; with all 12 held it is 615.
    /// </summary>
    void change_Content()
    {
        int all = 0;
        for (int i = 0; i < 12; i++)
        {
            if (C_Date.Instance.XYC_haveGuYong[i] == 1)
            {
                all += 100;
            }
        }
        Content_showSoldier.GetComponent<RectTransform>().sizeDelta = new Vector2(620, 1815 - all);
    }

    /// <summary>
    /// On GOOGLEPLAY this shows the info panel with its fixed contact text instead of the purchase
    /// page; on other platforms it opens the purchase page. SetAsLastSibling moves the shown panel
    /// last among its siblings so it draws over them.
    /// </summary>
    public void click_open_BuyXYC()
    {
        if (GameDataManager.Instance.androidPlatform == AndroidPlatform.GOOGLEPLAY)
        {
            image_buyXYC_Info.transform.SetAsLastSibling();
            image_buyXYC_Info.gameObject.SetActive(true);
            text_buyXYC_Info.text = "欲购幸运草可找\n客服小青qq：100000001\n客服阿梅qq：100000002\n（备注安卓版幸运草）";
        }
        else
        {
            Image_BuyXYC_static.transform.SetAsLastSibling();
            Image_BuyXYC_static.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides only the info panel; the purchase page is closed through close_BuyXYC.
    /// </summary>
    public void click_close_BuyXYC()
    {
        image_buyXYC_Info.gameObject.SetActive(false);
    }
    /// <summary>
    /// Static variant that hides both the purchase page and the info panel through the static
    /// copies, so it can be called without an instance.
    /// </summary>
    public static void close_BuyXYC()
    {
        Image_BuyXYC_static.gameObject.SetActive(false);
	    image_buyXYC_Info_static.gameObject.SetActive(false);
    }
    //幸运草购买
    //购买
    void Buy_allThing(int cost, string what)
    {
        // Opening the dialog only records the pending cost and item; nothing is charged until
        // BuyYes. The item key is also passed through LanguageUtils.GetTranslation, so the title
        // shows a translated name and the price, both in yellow.
        costHow = cost;
        BuyWhat = what;
        txt_XYCBuyThingTitle_ask.text = LanguageUtils.GetTranslation("是否以 {0}幸运草 购买 {1}？","<color=#ffff00>"+costHow+"</color>", "<color=#ffff00>" + LanguageUtils.GetTranslation(what) + "</color>");
        Image_XYCBuyThing_ask.transform.SetAsLastSibling();
        Image_XYCBuyThing_ask.gameObject.SetActive(true);
    }
    //同意购买
    public void BuyYes()
    {
        // The dialog is hidden first, so it closes on every outcome. The balance is checked again
        // because it can change between opening the dialog and confirming, for example through the
        // ad reward.
        Image_XYCBuyThing_ask.gameObject.SetActive(false);
        if (C_Date.Instance.XingYunCao < costHow)
        {
            C_Client.show_littleNews("幸运草不足");
            return;
        }
        // isNo stays true unless a soldier with the same name is already in Soldiers; each
        // mercenary case uses it to refuse a second hire.
        bool isNo = true;
        switch (BuyWhat)
        {
            // show_yiDuiJinBi recomputes getHowGold from the current soldiers before it is paid,
            // so the amount follows the latest ATK values, not the figure shown when the panel
            // opened.
            case "一堆金币":
                show_yiDuiJinBi();
                C_Client.add_Gold(getHowGold);
                C_Client.show_littleNews_XYC("购买获得 {0} 金币！", "<color=#ffff00>" + getHowGold.ToString() + "</color>");
                C_Date.Instance.XYC_GouMaiJiLu[0]+=1;
                break;
            case "天赐宝箱":
                C_Client.show_TianCiBaoXiang();
                C_Date.Instance.XYC_GouMaiJiLu[1] += 1;
                break;
            case "幸运雇佣":
                buyEffect_xyc_xingYunGuYong();
                C_Date.Instance.XYC_GouMaiJiLu[2] += 1;
                break;
            case "能量药剂":
                buyEffect_xyc_nengLiangYaoJi();
                C_Date.Instance.XYC_GouMaiJiLu[3] += 1;
                break;
            // The flag is set to 1 and the +0.2 multiplier applied. Record slot 4 is set to 1
            // rather than incremented, unlike slots 0–3 above, which count every purchase.
            case "黄金之心":
                C_Date.Instance.XYC_HuangJinZhiXin = 1;
                buyEffect_xyc_HuangJinZhiXin();
                C_Client.show_littleNews_XYC("激活了 {0}黄金之心！{1}（金币获得量+20%，永久有效）","<color=#ffff00>", "</color>");
                C_Date.Instance.XYC_GouMaiJiLu[4]=1;
                break;
            // All twelve mercenary cases follow this pattern. A duplicate by name shows a message,
            // zeroes costHow and clears BuyWhat, so the charge below is 0 and no analytics event
            // is sent. Otherwise buyEffect_xyc_toGuYong gets the shop slot and the record slot is
            // flagged.
            case "冰之女儿":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "冰之女儿")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(0);
                    C_Date.Instance.XYC_GouMaiJiLu[5] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了冰之女儿！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
            case "八岐大蛇":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "八岐大蛇")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(1);
                    C_Date.Instance.XYC_GouMaiJiLu[6] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了八岐大蛇！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
            case "时之魔神":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "时之魔神")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(2);
                    C_Date.Instance.XYC_GouMaiJiLu[7] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了时之魔神！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
            case "万之恶魔":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "万之恶魔")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(3);
                    C_Date.Instance.XYC_GouMaiJiLu[8] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了万之恶魔！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
            // The record slot jumps from 8 to 10 at this case, because slot 9 is the ad-reward
            // counter.
            case "神鸡":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "神鸡")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(4);
                    C_Date.Instance.XYC_GouMaiJiLu[10] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了神鸡！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
            case "蓝幼龙":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "蓝幼龙")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(5);
                    C_Date.Instance.XYC_GouMaiJiLu[11] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了蓝幼龙！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
            case "白龙驹":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "白龙驹")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(6);
                    C_Date.Instance.XYC_GouMaiJiLu[12] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了白龙驹！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
            case "弗尔大帝":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "弗尔大帝")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(7);
                    C_Date.Instance.XYC_GouMaiJiLu[13] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了弗尔大帝！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
            case "远古火鸟":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "远古火鸟")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(8);
                    C_Date.Instance.XYC_GouMaiJiLu[14] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了远古火鸟！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
            case "猫商人":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "猫商人")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(9);
                    C_Date.Instance.XYC_GouMaiJiLu[15] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了猫商人！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
            case "解封魔女":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "解封魔女")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(10);
                    C_Date.Instance.XYC_GouMaiJiLu[16] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了解封魔女！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
            case "巫之魔神":
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "巫之魔神")
                    {
                        isNo = false;
                        break;
                    }
                }
                if (isNo)
                {
                    buyEffect_xyc_toGuYong(11);
                    C_Date.Instance.XYC_GouMaiJiLu[17] = 1;
                }
                else
                {
                    C_Client.show_littleNews("你已经拥有了巫之魔神！");
                    costHow = 0;
                    BuyWhat = "";
                }
                break;
                // The ShengQi purchase writes no record slot; buyEffect_xyc_ShengQi picks, applies
                // and saves the item itself.
                case "购买圣器":
                    buyEffect_xyc_ShengQi();
                    break;
            // An unknown key cancels the purchase, so nothing is charged and no analytics event is
            // sent.
            default:
                costHow = 0;
                BuyWhat = "";
                Debug.Log("error at C_pan_XingYunCao.BuyYes");
                break;
        }
        // Charges the pending cost, which is 0 after a refusal. changeXingYunCao also saves, which
        // stores the record slots changed in the switch above.
        changeXingYunCao(costHow * -1);
        // Only purchases whose key survived the switch are reported; refused and unknown ones were
        // cleared above.
        if (BuyWhat != ""&& BuyWhat!=null)
        {
            BuyWhat_toServer();
        }
        // Resets the pending state, so a second BuyYes without a new dialog falls into the default
        // branch and charges 0.
        BuyNo();
    }
    //不同意购买
    public void BuyNo()
    {
        // Also serves as the cancel handler: it clears the pending purchase, empties the title and
        // hides the dialog.
        costHow = 0;
        BuyWhat = "";
        txt_XYCBuyThingTitle_ask.text = "";
        Image_XYCBuyThing_ask.gameObject.SetActive(false);
    }
    //统计购买的类型
    void BuyWhat_toServer()
    {
        // Sends a Unity Analytics custom event named BuyWhat with the item key under the Buy
        // parameter.
        Analytics.CustomEvent("BuyWhat", new Dictionary<string, object>
        {
            { "Buy", BuyWhat }
        });
    }
    //一堆金币
    private static long getHowGold=0;
    /// <summary>
    /// Gold pile amount: 80000 plus 250 for each ATK point of every soldier. It is kept in the
    /// static getHowGold, which BuyYes and GetDailyGift read right after calling this. Example:
    /// soldiers with ATK 100 and 400 give 80000 + 25000 + 100000 = 205000.
    /// </summary>
    public static void show_yiDuiJinBi()
    {
        getHowGold = 80000;
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            getHowGold += C_Date.Instance.Soldiers[i].ATK * 250;
        }
        // Caps the amount at 9×10^18 when the sum exceeds it or has become negative, so the gold
        // granted is never below zero.
        if (getHowGold > 9000000000000000000 || getHowGold < 0)
            getHowGold = 9000000000000000000;
        // The {0:0,0} format item asks for thousands grouping of the amount, and {1} receives the
        // line break.
        txt_yiDuiJinBi_num.text = LanguageUtils.GetTranslation("花费：20幸运草{1}立即获得 {0:0,0} 金币！", getHowGold, "\n");
    }
    /// <summary>
    /// The simple item handlers (gold pile 20, chest 20, lucky hire 30, potion 30, gold heart 200,
    /// ShengQi 280) only decide whether to open the dialog; BuyYes checks the balance again on
    /// confirmation.
    /// </summary>
    public void xyc_yiDuiJinBi()
    {
        if (C_Date.Instance.XingYunCao >= 20)
            Buy_allThing(20, "一堆金币");
        else
            C_Client.show_littleNews("幸运草不足");
    }
    //天赐宝箱
    public void xyc_tianCiBaoXiang()
    {
        if (C_Date.Instance.XingYunCao >= 20)
            Buy_allThing(20, "天赐宝箱");
        else
            C_Client.show_littleNews("幸运草不足");
    }
    //幸运雇佣（没拥有随机雇佣一兵，拥有兵升级，幸运-防止对方兵攻击力相差过剧）
    //一个雇佣最高29的兵
    public void xyc_xingYunGuYong()
    {
        if (C_Date.Instance.XingYunCao >= 30)
            Buy_allThing(30, "幸运雇佣");
        else
            C_Client.show_littleNews("幸运草不足");
    }
    /// <summary>
    /// Picks a random mercenary from the first Soldiers.Count + 5 guYongs entries, capped at 29.
    /// With 10 soldiers the pool is entries 0–14; with 30 soldiers it stays 0–28; with none it is
    /// 0–4.
    /// </summary>
    private void buyEffect_xyc_xingYunGuYong()
    {
        int MaxSoldier = C_Date.Instance.Soldiers.Count + 5;
        if (MaxSoldier > 29)
            MaxSoldier = 29;
        // The weight list is built in guYongs order, so position i in it stands for guYongs[i].
        List<int> guYongs_QuanZhong = new List<int>(); ;
        for (int i = 0; i < MaxSoldier; i++)
        {
            guYongs_QuanZhong.Add(C_Date.Instance.guYongs[i].QuanZhong);
        }
        // The picker's result is used directly as an index into guYongs, so it falls inside the
        // first MaxSoldier entries.
        int who = QuanZhongClass.theOne_QuanZhong(guYongs_QuanZhong);
        // A mercenary not yet hired is hired and announced; one already hired is upgraded instead.
        if (!C_Date.Instance.guYongs[who].isBeGuYong)
        {
            C_pan_GuYong.toGuYong(who);
            string nowName = C_Date.Instance.guYongs[who].Name;
            C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + nowName) + "</color>");
        }
        else
        {
            // Searches Soldiers by name, because guYongs and Soldiers use different indexes, then
            // raises both ATK and attack speed by one level for the first match.
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].Name == C_Date.Instance.guYongs[who].Name)
                {
                    C_pan_Soldier.to_upATK(i);
                    C_pan_Soldier.to_upAttCD(i);
                    C_Client.show_XYC_commonNews("{0} 攻击力升了1级，攻击速度升了1级!", C_Date.Instance.Soldiers[i].Name, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + C_Date.Instance.Soldiers[i].Name) + "</color>");
                    break;
                }
            }
        }
    }
    //能量药剂（随机一个兵加其攻击力（攻击力-防止对方兵攻击力相差过剧））
    public void xyc_nengLiangYaoJi()
    {
        if (C_Date.Instance.XingYunCao >= 30)
            Buy_allThing(30, "能量药剂");
        else
            C_Client.show_littleNews("幸运草不足");
    }
    /// <summary>
    /// Weighted random pick over the current soldiers using each soldier's QuanZhong; the returned
    /// value indexes Soldiers.
    /// </summary>
    private void buyEffect_xyc_nengLiangYaoJi()
    {
        List<int> Soldiers_QuanZhong = new List<int>();
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            Soldiers_QuanZhong.Add(C_Date.Instance.Soldiers[i].QuanZhong);
        }
        int who = QuanZhongClass.theOne_QuanZhong(Soldiers_QuanZhong);
        // ATK grows by 30%, truncated toward zero, with a minimum of 1. ATK 1000 gives +300, while
        // ATK 3 gives 0.9, truncated to 0 and raised to 1.
        long upHowThing = (long)(C_Date.Instance.Soldiers[who].ATK * 0.3);
        if (upHowThing <= 0)
            upHowThing = 1;
        C_pan_Soldier.public_addATK(who, upHowThing);
        string nowName = C_Date.Instance.Soldiers[who].Name;
        C_Client.show_XYC_commonNews("{0} 喝下了能量药剂，攻击力+30%（{1}）!", nowName, LanguageUtils.GetTranslation("SoliderName/" + nowName), "<color=#ffff00>" + upHowThing+ "</color>");
        // The gold pile depends on total ATK, so its label is refreshed after the boost.
        show_yiDuiJinBi();
    }
    //购买雇佣兵
    public void xyc_toGuYong(int x)//0冰之女儿
    {
        // Click handler for the twelve fixed mercenaries, x being shop slot 0–11. Each case checks
        // in order: already owned by name; a prerequisite not met; bought before, which opens the
        // dialog at price 0; enough balance for the listed price; otherwise a "not enough"
        // message. Prices for slots 0–11 are 100, 300, 500, 1000, 800, 1200, 1000, 1500, 1000,
        // 200, 1000 and 1000. Any other x does nothing.
        bool isNeed = true;
        switch (x)
        {
            // Slot 0 has no prerequisite, so only ownership, the earlier-purchase flag and the
            // balance are checked.
            case 0://冰之女儿
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "冰之女儿")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    if (C_Date.Instance.XYC_GouMaiJiLu[5] == 1)
                    {
                        Buy_allThing(0, "冰之女儿");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >= 100)
                    {
                        Buy_allThing(100, "冰之女儿");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了冰之女儿！");
                break;
            case 1://八岐大蛇
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "八岐大蛇")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    // The prerequisite is that a fixed guYongs entry is already hired; slots 1 and
                    // 7 both need entry 26, and slots 2 and 10 both need entry 25.
                    if (!C_Date.Instance.guYongs[26].isBeGuYong)
                    {
                        C_Client.show_littleNews("你需要先拥有传说剑卫，才能雇佣八岐大蛇");
                        return;
                    }
                    if (C_Date.Instance.XYC_GouMaiJiLu[6] == 1)
                    {
                        Buy_allThing(0, "八岐大蛇");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >= 300)
                    {
                        Buy_allThing(300, "八岐大蛇");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了八岐大蛇！");
                break;
            case 2://时之魔神
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "时之魔神")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    if (!C_Date.Instance.guYongs[25].isBeGuYong)
                    {
                        C_Client.show_littleNews("你需要先拥有大法师，才能雇佣时之魔神");
                        return;
                    }
                    if (C_Date.Instance.XYC_GouMaiJiLu[7] == 1)
                    {
                        Buy_allThing(0, "时之魔神");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >= 500)
                    {
                        Buy_allThing(500, "时之魔神");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了时之魔神！");
                break;
            case 3://万之恶魔
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "万之恶魔")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    if (!C_Date.Instance.guYongs[28].isBeGuYong)
                    {
                        C_Client.show_littleNews("你需要先拥有圣天使，才能雇佣万之恶魔");
                        return;
                    }
                    if (C_Date.Instance.XYC_GouMaiJiLu[8] == 1)
                    {
                        Buy_allThing(0, "万之恶魔");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >= 1000)
                    {
                        Buy_allThing(1000, "万之恶魔");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了万之恶魔！");
                break;
            case 4://神鸡
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "神鸡")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    if (!C_Date.Instance.guYongs[24].isBeGuYong)
                    {
                        C_Client.show_littleNews("你需要先拥有惩戒天使，才能雇佣神鸡");
                        return;
                    }
                    if (C_Date.Instance.XYC_GouMaiJiLu[10] == 1)
                    {
                        Buy_allThing(0, "神鸡");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >= 800)
                    {
                        Buy_allThing(800, "神鸡");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了神鸡！");
                break;
            case 5://蓝幼龙
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "蓝幼龙")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    if (!C_Date.Instance.guYongs[27].isBeGuYong)
                    {
                        C_Client.show_littleNews("你需要先拥有冰霜女皇，才能雇佣蓝幼龙");
                        return;
                    }
                    if (C_Date.Instance.XYC_GouMaiJiLu[11] == 1)
                    {
                        Buy_allThing(0, "蓝幼龙");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >= 1200)
                    {
                        Buy_allThing(1200, "蓝幼龙");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了蓝幼龙！");
                break;
            case 6://白龙驹
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "白龙驹")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    // Slot 6 depends on TongGuanCiShu_new being at least 1 instead of on a hired
                    // guYongs entry.
                    if (C_Date.Instance.TongGuanCiShu_new < 1)
                    {
                        C_Client.show_littleNews("你需要先打倒圣空龙，才能雇佣白龙驹");
                        return;
                    }
                    if (C_Date.Instance.XYC_GouMaiJiLu[12] == 1)
                    {
                        Buy_allThing(0, "白龙驹");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >=1000)
                    {
                        Buy_allThing(1000, "白龙驹");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了白龙驹！");
                break;
            case 7://弗尔大帝
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "弗尔大帝")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    if (!C_Date.Instance.guYongs[26].isBeGuYong)
                    {
                        C_Client.show_littleNews("你需要先拥有传说剑卫，才能雇佣弗尔大帝");
                        return;
                    }
                    if (C_Date.Instance.XYC_GouMaiJiLu[13] == 1)
                    {
                        Buy_allThing(0, "弗尔大帝");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >= 1500)
                    {
                        Buy_allThing(1500, "弗尔大帝");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了弗尔大帝！");
                break;
            case 8://远古火鸟
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "远古火鸟")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    // Slot 8 needs guYongs entry 32, the one index that xyc_guYong never hires
                    // through this shop.
                    if (!C_Date.Instance.guYongs[32].isBeGuYong)
                    {
                        C_Client.show_littleNews("你需要先拥有远古龙鲨，才能雇佣远古火鸟");
                        return;
                    }
                    if (C_Date.Instance.XYC_GouMaiJiLu[14] == 1)
                    {
                        Buy_allThing(0, "远古火鸟");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >= 1000)
                    {
                        Buy_allThing(1000, "远古火鸟");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了远古火鸟！");
                break;
            // Slot 9 has no prerequisite either, like slot 0.
            case 9://猫商人
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "猫商人")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    if (C_Date.Instance.XYC_GouMaiJiLu[15] == 1)
                    {
                        Buy_allThing(0, "猫商人");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >= 200)
                    {
                        Buy_allThing(200, "猫商人");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了猫商人！");
                break;
            case 10://解封魔女
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "解封魔女")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    if (!C_Date.Instance.guYongs[25].isBeGuYong)
                    {
                        C_Client.show_littleNews("你需要先拥有大法师，才能雇佣解封魔女");
                        return;
                    }
                    if (C_Date.Instance.XYC_GouMaiJiLu[16] == 1)
                    {
                        Buy_allThing(0, "解封魔女");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >= 1000)
                    {
                        Buy_allThing(1000, "解封魔女");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了解封魔女！");
                break;
            case 11://巫之魔神
                isNeed = true;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "巫之魔神")
                    {
                        isNeed = false;
                        break;
                    }
                }
                if (isNeed)
                {
                    // Slot 11 needs guYongs entry 31, the mercenary that xyc_guYong hires for slot
                    // 2.
                    if (!C_Date.Instance.guYongs[31].isBeGuYong)
                    {
                        C_Client.show_littleNews("你需要先拥有时之魔神，才能雇佣巫之魔神");
                        return;
                    }
                    if (C_Date.Instance.XYC_GouMaiJiLu[17] == 1)
                    {
                        Buy_allThing(0, "巫之魔神");
                        return;
                    }
                    if (C_Date.Instance.XingYunCao >= 1000)
                    {
                        Buy_allThing(1000, "巫之魔神");
                        return;
                    }
                    C_Client.show_littleNews("幸运草不足");
                }
                else
                    C_Client.show_littleNews("你已经拥有了巫之魔神！");
                break;
        }
    }
    /// <summary>
    /// Hires, removes the shop card, marks the slot as held and resizes the list, in that order.
    /// The XYC_haveGuYong mark is what later runs of goShow use to remove the card again and what
    /// change_Content counts.
    /// </summary>
    private void buyEffect_xyc_toGuYong(int x)//0冰之女儿
    {
        xyc_guYong(x);
        destroyYongBing(x);
        //已购买过的物品
        C_Date.Instance.XYC_haveGuYong[x] = 1;
        change_Content();
    }
    /// <summary>
    /// Maps a shop slot to a guYongs index: slots 0–2 go to 29–31 and slots 3–11 go to 33–41,
    /// skipping 32. Slots 9–11 print the raw name rather than a SoliderName/ translation. The
    /// method is static so loadGame_xyc_guYong can reuse it.
    /// </summary>
    private static void xyc_guYong(int x)
    {
        string nowName = "";
        switch (x)
        {
            case 0://冰之女儿
                C_pan_GuYong.toGuYong(29);
                nowName = C_Date.Instance.guYongs[29].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + nowName) + "</color>");
                break;
            case 1://八岐大蛇
                C_pan_GuYong.toGuYong(30);
                nowName = C_Date.Instance.guYongs[30].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + nowName) + "</color>");
                break;
            case 2://时之魔神
                C_pan_GuYong.toGuYong(31);
                nowName = C_Date.Instance.guYongs[31].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + nowName) + "</color>");
                break;
            case 3://万之恶魔
                C_pan_GuYong.toGuYong(33);
                nowName = C_Date.Instance.guYongs[33].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + nowName) + "</color>");
                break;
            case 4://神鸡
                C_pan_GuYong.toGuYong(34);
                nowName = C_Date.Instance.guYongs[34].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + nowName) + "</color>");
                break;
            case 5://蓝幼龙
                C_pan_GuYong.toGuYong(35);
                nowName = C_Date.Instance.guYongs[35].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + nowName) + "</color>");
                break;
            case 6://白龙驹
                C_pan_GuYong.toGuYong(36);
                nowName = C_Date.Instance.guYongs[36].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + nowName) + "</color>");
                break;
            case 7://弗尔大帝
                C_pan_GuYong.toGuYong(37);
                nowName = C_Date.Instance.guYongs[37].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + nowName) + "</color>");
                break;
            case 8://远古火鸟
                C_pan_GuYong.toGuYong(38);
                nowName = C_Date.Instance.guYongs[38].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + nowName) + "</color>");
                break;
            case 9://猫商人
                C_pan_GuYong.toGuYong(39);
                nowName = C_Date.Instance.guYongs[39].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + nowName + "</color>");
                break;
            case 10://解封魔女
                C_pan_GuYong.toGuYong(40);
                nowName = C_Date.Instance.guYongs[40].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + nowName + "</color>");
                break;
            case 11://巫之魔神
                C_pan_GuYong.toGuYong(41);
                nowName = C_Date.Instance.guYongs[41].Name;
                C_Client.show_XYC_commonNews("成功雇佣 {0} !", nowName, "<color=#ffff00>" + nowName + "</color>");
                break;
        }
    }
    /// <summary>
    /// Destroys the card object rather than hiding it, so afterwards that slot's entry in
    /// img_XYC_yongBing refers to a destroyed object.
    /// </summary>
    private void destroyYongBing(int x)
    {
        Destroy(img_XYC_yongBing[x].gameObject);
    }
    /// <summary>
    /// Re-runs only the hire and its message for slot x; the shop cards, record flags and list size
    /// are left alone.
    /// </summary>
    public static void loadGame_xyc_guYong(int x)
    {
        xyc_guYong(x);
    }
    //购买黄金之心（永久增加金币数量）
    public void xyc_HuangJinZhiXin()
    {
        if (C_Date.Instance.XingYunCao >= 200)
            Buy_allThing(200, "黄金之心");
        else
            C_Client.show_littleNews("幸运草不足");
    }
    /// <summary>
    /// Adds 0.2 to Gold_CanShu on each call; BuyYes and every goShow run with the flag set both
    /// call it.
    /// </summary>
    private void buyEffect_xyc_HuangJinZhiXin()
    {
        C_Date.Instance.Gold_CanShu += 0.2f;
    }
    //购买圣器（随机圣器或已拥有的圣器升级，已满级）
    public void xyc_ShengQi()
    {
        if (C_Date.Instance.XingYunCao >= 280)
            Buy_allThing(280, "购买圣器");
        else
            C_Client.show_littleNews("幸运草不足");
    }
    //再买一次圣器--》也可以用来购买圣器
    public void xyc_ShengQi_Again()
    {
        // Repeat button in the result popup: it charges 270 straight through changeXingYunCao,
        // with no confirmation dialog, and rolls again.
        img_buyOKnews_ShengQi.gameObject.SetActive(false);
        if (C_Date.Instance.XingYunCao >= 270)
        {
            changeXingYunCao(-270);
            buyEffect_xyc_ShengQi();
        }
        else
            C_Client.show_littleNews("幸运草不足");
    }
    public void xyc_ShengQi_Close()
    {
        // Only hides the result popup; nothing is charged or saved.
        img_buyOKnews_ShengQi.gameObject.SetActive(false);
    }
    /// <summary>
    /// Weighted pick over ShengQis_All. A new item is added to ShengQis and applied; an owned one
    /// is found by BianHao and raised one level. Both paths show the popup with the sprite at the
    /// picked index, then save the game.
    /// </summary>
    void buyEffect_xyc_ShengQi()
    {
        List<int> ShengQiBuys_QuanZhong = new List<int>();
        for (int i = 0; i < C_Date.Instance.ShengQis_All.Count; i++)
        {
            ShengQiBuys_QuanZhong.Add(C_Date.Instance.ShengQis_All[i].QuanZhong);
        }
        int who = QuanZhongClass.theOne_QuanZhong(ShengQiBuys_QuanZhong);
        BaseShengQiClass get = C_Date.Instance.ShengQis_All[who];
        // Contains compares against the ShengQis_All entry itself, so an item counts as owned when
        // that entry is already in ShengQis.
        if (!C_Date.Instance.ShengQis.Contains(get))
        {
            C_Date.Instance.ShengQis.Add(get);
            C_ShengQi.addShengQi(get);
            C_ShengQi.effect_ShengQi(who);
            img_buyOK_ShengQi_tuXiang.GetComponent<Image>().overrideSprite = ShengQiSprite.ShengQiSprites[who];
            txt_buyOK_ShengQi.text = LanguageUtils.GetTranslation("获得了 {0} ！", "<color=#ffff00>" + LanguageUtils.GetTranslation("Weapon/"+get.Name) + "</color>");
            img_buyOKnews_ShengQi.gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < C_Date.Instance.ShengQis.Count; i++)
            {
                // This lookup relies on BianHao being equal to the item's index in ShengQis_All,
                // which is also the index used for ShengQiSprites.
                if (C_Date.Instance.ShengQis[i].BianHao == who)
                {
                    C_ShengQi.UpLvEffect_ShengQi(i,1);
                    break;
                }
            }
            img_buyOK_ShengQi_tuXiang.GetComponent<Image>().overrideSprite = ShengQiSprite.ShengQiSprites[who];
            txt_buyOK_ShengQi.text = LanguageUtils.GetTranslation("{0} 升了1级！", "<color=#ffff00>" + LanguageUtils.GetTranslation("Weapon/" + get.Name) + "</color>");
            img_buyOKnews_ShengQi.gameObject.SetActive(true);
        }
        C_SaveLoad.toSaveGame(true, false);
    }

    public void click_YuanGuShiJie()
    {
        // Only shows a message; no purchase or state change takes place.
        C_Client.show_littleNews("时之魔神和大法师正在蓄魔中，敬请期待！");
    }
    //免费幸运草
    public void costAndShowTVcd()
    {
        // Once per second this lowers both cooldowns by one second, stopping at 0, converts them
        // to clock fields, redraws both labels and schedules itself again. The cooldowns only fall
        // while this loop is running. Both platform branches build the same text.
        Timer.Wait(1, () =>
        {
            if (C_Date.Instance.XYC_TVcd > 0)
            {
                C_Date.Instance.XYC_TVcd-=1;
            }
            if (C_Date.Instance.XYC_FXcd > 0)
            {
                C_Date.Instance.XYC_FXcd-=1;
            }
            zhuanHuanTime();
            zhuanHuanTime_FX();
            if (Application.platform == RuntimePlatform.Android)
            {
                txt_TV.text = LanguageUtils.GetTranslation("观看简短视频，获得10幸运草。", 30) + "\n    " + LanguageUtils.GetTranslation("冷却") + " " + TVcd_min.ToString("D2") + ":" + TVcd_second.ToString("D2");
            }
            else
            {
                txt_TV.text = LanguageUtils.GetTranslation("观看简短视频，获得10幸运草。", 30) + "\n    "+LanguageUtils.GetTranslation("冷却")+" " + TVcd_min.ToString("D2") + ":" + TVcd_second.ToString("D2");
            }
            txt_FX.text = LanguageUtils.GetTranslation("分享游戏，获得15 幸运草。")+ "\n "+LanguageUtils.GetTranslation("（分享到朋友圈双倍奖励）")+"\n    " + LanguageUtils.GetTranslation("冷却") + " " + FXcd_hour.ToString("D2") + ":" + FXcd_min.ToString("D2") + ":" + FXcd_second.ToString("D2");
            costAndShowTVcd();
        });
    }
    /// <summary>
    /// Clock fields written by the two converters below and read by the label code in
    /// costAndShowTVcd.
    /// </summary>
    private static int TVcd_min, TVcd_second, FXcd_hour, FXcd_min, FXcd_second;
    /// <summary>
    /// Minutes and seconds by integer division: XYC_TVcd 125 gives 2 min and 125 − 120 = 5 s, shown
    /// as 02:05.
    /// </summary>
    void zhuanHuanTime()
    {
        TVcd_min = C_Date.Instance.XYC_TVcd/60;
        TVcd_second = C_Date.Instance.XYC_TVcd - C_Date.Instance.XYC_TVcd / 60 * 60;
    }
    /// <summary>
    /// Hours, minutes and seconds by integer division: XYC_FXcd 3725 gives 1 h, then (3725 − 3600)
    /// / 60 = 2 min, then 125 − 120 = 5 s, shown as 01:02:05.
    /// </summary>
    void zhuanHuanTime_FX()
    {
        FXcd_hour = C_Date.Instance.XYC_FXcd / 3600;
        FXcd_min = (C_Date.Instance.XYC_FXcd - C_Date.Instance.XYC_FXcd / 3600 * 3600) / 60;
        FXcd_second = C_Date.Instance.XYC_FXcd - C_Date.Instance.XYC_FXcd / 3600 * 3600 - (C_Date.Instance.XYC_FXcd - C_Date.Instance.XYC_FXcd / 3600 * 3600) / 60 * 60;
    }
    //免费幸运草
    private bool WaitForWatchTV = false;
    /// <summary>
    /// WaitForWatchTV blocks repeat clicks for 5 s whatever the outcome, and the ad is only
    /// requested once the cooldown has reached 0. The reward itself arrives later through
    /// OnShowAdsSuccess.
    /// </summary>
    public void click_WatchTV()//play ad
    {
        if (!WaitForWatchTV)
        {
            WaitForWatchTV = true;
            if (C_Date.Instance.XYC_TVcd<=0)
            {
                show_AD();
            }
            else
            {
                C_Client.show_littleNews("视频冷却中~");
            }
            Timer.Wait(5, () =>
            {
            WaitForWatchTV = false;
            });
        }
        else
        {
            C_Client.show_littleNews("请稍等再试~");
        }
    }
    void show_AD()
    {
        // Only requests the ad; the reward is granted by OnShowAdsSuccess when the manager raises
        // its success event.
        AdvertisingManager.Instance.ShowGemRewardAd();
    }

    /// <summary>
    /// Subscribes to the ad success event while the panel is enabled, and OnDisable removes the
    /// same handler. If gemRewardManager is null at enable time, nothing is subscribed for that
    /// enable.
    /// </summary>
    private void OnEnable()
    {
        if (AdvertisingManager.Instance.gemRewardManager != null)
        {
            AdvertisingManager.Instance.gemRewardManager.OnShowAdsSuccess += OnShowAdsSuccess;
        }
    }

    private void OnDisable()
    {
        if (AdvertisingManager.Instance.gemRewardManager != null)
        {
            AdvertisingManager.Instance.gemRewardManager.OnShowAdsSuccess -= OnShowAdsSuccess;
        }
    }

    /// <summary>
    /// The event is ignored while a cooldown is still running, so a second success before it
    /// expires pays nothing. Otherwise it grants 30, sets a 1800 s (30 min) cooldown and increments
    /// record slot 9. The cooldown is set before changeXingYunCao saves, so it is stored together
    /// with the new balance.
    /// </summary>
    private void OnShowAdsSuccess()
    {
        Debug.Log("OnShowAdsSuccess:"+C_Date.Instance.XYC_TVcd);
        if (C_Date.Instance.XYC_TVcd>0)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            C_Client.show_littleNews_XYC("获得 <color=#ffff00>30</color> 幸运草！");
            C_Date.Instance.XYC_TVcd = 1800;
            C_Date.Instance.XYC_GouMaiJiLu[9] += 1;
            changeXingYunCao(30);
        }
        else
        {
            C_Client.show_littleNews_XYC("获得 <color=#ffff00>30</color> 幸运草！");
            C_Date.Instance.XYC_TVcd = 1800;
            C_Date.Instance.XYC_GouMaiJiLu[9] += 1;
            changeXingYunCao(30);
        }
    }

    /// <summary>
    /// Inspector data for the daily gift: one DailyGiftData per day of the cycle, the item prefab
    /// spawned through SimplePool, the parent for the items and the popup root.
    /// </summary>
    [Header("每日礼包")]
    public List<DailyGiftData> dailyGiftData;
    public GameObject dailyGiftItemGameObjectPrefab;
    public Transform dailyGiftContentTransform;
    public Transform dailyGiftUITransform;

    /// <summary>
    /// 更新每日礼包数据
    /// </summary>
    public void UpdateDailyGift()
    {
        //删除原有显示物件
        foreach (Transform child in dailyGiftContentTransform)
        {
            // Old items go back to SimplePool instead of being destroyed, so the rebuild below can
            // reuse them.
            SimplePool.Despawn(child.gameObject);
        }

        //更新新显示物件
        int indexToday = SavePrefsManager.GetInt("DailyGiftIndex", 0) % dailyGiftData.Count;
        // indexToday is the saved DailyGiftIndex wrapped by the number of entries, so 9 with 7
        // entries gives 2. dailyGiftData must not be empty, or the modulo divides by zero.
        int index = 0;
        bool isCanGet = false;
        string dailyGiftTimeStr = SavePrefsManager.GetString("DailyGiftTime", "0");
        // "Now" is C_Date.Instance.dailyGiftTime as set by UpdateTimeStampToDailyGift. The saved
        // claim time is a millisecond timestamp string that defaults to "0" (1970), and long.Parse
        // throws if it is not numeric.
        DateTime nowDT = GetDateTimeByTimeStamp(C_Date.Instance.dailyGiftTime);
        DateTime dailyGiftDT = GetDateTimeByTimeStamp(long.Parse(dailyGiftTimeStr));
        TimeSpan dailyGiftSpan = GetDailyGiftNextTimeSpan(nowDT, dailyGiftDT);
        // A span of zero or more means the midnight after the saved claim day has not yet passed.
        if (dailyGiftSpan.TotalSeconds >= 0)
        {
            isCanGet = true;
        }

        foreach (DailyGiftData data in dailyGiftData)
        {
            // Entries before today's index are Claimed and entries after it are Unclaimed. Today's
            // entry is Unclaimed while the span is zero or more and becomes Claim once the span is
            // negative.
            DailyGiftState dailyGiftState = DailyGiftState.Claimed;
            if (index < indexToday)
            {
                dailyGiftState = DailyGiftState.Claimed;
            }
            else if (index == indexToday)
            {
                if (isCanGet)
                    dailyGiftState = DailyGiftState.Unclaimed;
                else
                    dailyGiftState = DailyGiftState.Claim;
            }
            else if (index > indexToday)
            {
                dailyGiftState = DailyGiftState.Unclaimed;
            }

            GameObject dailyGiftGameObject = SimplePool.Spawn(dailyGiftItemGameObjectPrefab);
            DailyGiftItem dailyGiftItem = dailyGiftGameObject.GetComponent<DailyGiftItem>();

            // Setting transform.parent keeps world scale, so localScale is set back to one
            // afterwards. SetAsLastSibling keeps the items in data order.
            dailyGiftItem.transform.parent = dailyGiftContentTransform;
            dailyGiftItem.transform.SetAsLastSibling();
            dailyGiftItem.transform.localScale = Vector3.one;

            dailyGiftItem.UpdateData(data, dailyGiftState);
            index += 1;
        }
    }

    /// <summary>
    /// 领取每日礼包
    /// </summary>
    /// <param name="index">礼包选项</param>
    public void GetDailyGift(int index)
    {
        // Pays the reward for entry 0–6: XYC amounts through GetXYC, a gold pile computed as in
        // show_yiDuiJinBi, two chests, or one ShengQi. Other indexes pay nothing, and this method
        // does not change DailyGiftIndex or DailyGiftTime.
        switch (index)
        {
            case 0:
                GetXYC(50);//获取50幸运草
                break;
            case 1:
                show_yiDuiJinBi();
                C_Client.add_Gold(getHowGold);
                C_Client.show_littleNews_XYC("购买获得 {0} 金币！", "<color=#ffff00>" + getHowGold.ToString() + "</color>");
                break;
            case 2:
                C_Client.show_TianCiBaoXiang();
                C_Client.show_TianCiBaoXiang();
                break;
            case 3:
                GetXYC(30);//获取30幸运草
                break;
            case 4:
                GetXYC(40);//获取40幸运草
                break;
            case 5:
                GetXYC(60);//获取60幸运草
                break;
            case 6:
                C_ShengQi.getAShengQi();
                break;
        }
    }
    /// <summary>
    /// 幸运草增减
    /// </summary>
    /// <param name="count">增加或减少的值</param>
    public static void GetXYC(int count)
    {
        // Shows a gain message and applies count through changeXingYunCao, which saves. A negative
        // count is applied too, with the same message.
        C_Client.show_littleNews_XYC("获得 {0} 幸运草！", "<color=#ffff00>"+count+ "</color>");
        changeXingYunCao(count);
    }

    /// <summary>
    /// 远程服务器更新时间挫再更新每日礼包
    /// </summary>
    public async void UpdateTimeStampToDailyGift(bool isShow=true)
    {
        // Start calls this without waiting; the rest runs once LoadTimeStampData completes. The
        // server time, in seconds, is scaled to milliseconds to match the stored claim time.
        long timeStamp = await GameDataManager.Instance.LoadTimeStampData();
        timeStamp = timeStamp * 1000;
        string dailyGiftTimeStr = SavePrefsManager.GetString("DailyGiftTime", "0");
        // The server time is moved forward by 64,800,000 ms (18 h) before it is stored, and
        // UpdateDailyGift reads that stored value as well.
        C_Date.Instance.dailyGiftTime = timeStamp+64800000;
        DateTime nowDT = GetDateTimeByTimeStamp(C_Date.Instance.dailyGiftTime);
        DateTime dailyGiftDT = GetDateTimeByTimeStamp(long.Parse(dailyGiftTimeStr));
        TimeSpan dailyGiftSpan = GetDailyGiftNextTimeSpan(nowDT, dailyGiftDT);

        // A negative span means the day after the last claim has begun. The popup is then shown if
        // isShow is set, and the next check is set for 1 s after the coming local midnight; at
        // 22:00 that is 7200 + 1 = 7201 s away.
        if (dailyGiftSpan.TotalSeconds < 0)
        {
            if (isShow)
            {
                dailyGiftUITransform.gameObject.SetActive(true);
                UpdateDailyGift();
            }
            double spans = nowDT.Date.AddDays(1).Subtract(nowDT).TotalSeconds+1;
            StartCoroutine(TimeToShowDailyGift(Convert.ToSingle(spans)));
        }
        else
        {
            // Otherwise the next check comes 1 s after the span runs out: a span of 9 h waits
            // 32400 + 1 = 32401 s.
            float dailyGiftS = Convert.ToSingle(dailyGiftSpan.TotalSeconds+1);
            StartCoroutine(TimeToShowDailyGift(dailyGiftS));
        }
    }

    /// <summary>
    /// 获取每日礼包间距时间
    /// </summary>
    /// <param name="nowDT"></param>
    /// <param name="saveDT"></param>
    /// <returns></returns>
    public TimeSpan GetDailyGiftNextTimeSpan(DateTime nowDT, DateTime saveDT)
    {
        TimeSpan dailyGiftTimeSpan;
        // Time left until the midnight after the saved day. Saved at 10:00 on day D and now 15:00
        // on day D gives +9 h; now 01:00 on day D+1 gives −1 h.
        dailyGiftTimeSpan = saveDT.Date.AddDays(1) - nowDT;
        return dailyGiftTimeSpan;
    }

    /// <summary>
    /// 计时开启礼包弹框
    /// </summary>
    /// <param name="seconds">计时时间</param>
    IEnumerator TimeToShowDailyGift(float seconds)
    {
        // Logs the wait in hours, sleeps, then repeats the full check with isShow left at true.
        // Unity stops coroutines when the GameObject is deactivated, so the chain of checks ends
        // with it.
        Debug.Log("TimeToShowDailyGift:" + seconds/3600f);
        yield return new WaitForSeconds(seconds);
        UpdateTimeStampToDailyGift();
    }

    /// <summary>
    /// 时间戳转换为DateTime类型
    /// </summary>
    /// <param name="unixTimeStamp"></param>
    /// <returns></returns>
    public DateTime GetDateTimeByTimeStamp(long unixTimeStamp)
    {
        // The Unix epoch converted to local time, so the returned DateTime is on the device's
        // local clock, which the midnight arithmetic above relies on.
        System.DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Milliseconds times 10,000 gives 100 ns ticks: 86,400,000 ms becomes 864,000,000,000
        // ticks, which is one day.
        long lTime = unixTimeStamp * 10000;
        TimeSpan toNow = new TimeSpan(lTime);
        DateTime targetDt = dateTimeStart.Add(toNow);
        return targetDt;
    }

}
