/*
 * Manages the items owned in C_Date.Instance.ShengQis: it builds a grid entry for each one, shows
 * the selected item's level, effect text and upgrade cost, and applies each item's stat bonus to
 * the shared multipliers in C_Date.Instance. Start copies the Inspector-assigned UI references
 * into static fields, so the static methods called from shops, chests and other classes can reach
 * the panel; those methods need an instance's Start to have run first. An item is gained through
 * toAddAShengQi, getAShengQi or getAZhiDingShengQi, which add it to the owned list, create its
 * entry with addShengQi and apply its base bonus with effect_ShengQi. In getAShengQi and
 * getAZhiDingShengQi, an item that is already owned is instead raised one level by
 * UpLvEffect_ShengQi, which adds the per-level increment and refreshes the level label kept in
 * txt_ShengQiLVs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class C_ShengQi : MonoBehaviour
{
    public static List<Text> txt_ShengQiNames = new List<Text>();
    /// <summary>
    /// Level labels of the grid entries. addShengQi appends one right after each item is added to
    /// ShengQis, so an item's label sits at the same index as the item in the owned list.
    /// </summary>
    public static List<Text> txt_ShengQiLVs = new List<Text>();


    //公共参数
    public Image imgBackground_ShengQi_public;
    public Image img_aShengQi_perfab_public;
    /// <summary>
    /// Static copies of the public references, filled in Start, so static methods can reach the
    /// panel without an instance.
    /// </summary>
    static Image imgBackground_ShengQi;
    static Image img_aShengQi_perfab;
    public Image img_buyOKnews_ShengQi;
    public GameObject Content_ShengQi_public;
    static GameObject Content_ShengQi;
    public Text txt_ShengQi_Name_public;
    public Text txt_ShengQi_LV_public;
    public Text txt_ShengQi_Info_public;
    public Text txt_ShengQi_costXYC_public;
    public Text txt_ShengQi_XYCnum;
    public Button btn_LvUp_public;
    static Text txt_ShengQi_Name;
    static Text txt_ShengQi_LV;
    static Text txt_ShengQi_Info;
    static Text txt_ShengQi_costXYC;
    static Button btn_LvUp;

    /// <summary>
    /// Stays -1 until an entry is clicked, and click_LvUp does nothing while it is -1.
    /// </summary>
    private static int theSelectNum = -1;//當前選中的聖器編號（C_Date.Instance.ShengQis[theSelectNum]）
    void Start()
    {
        img_aShengQi_perfab = img_aShengQi_perfab_public;
        imgBackground_ShengQi = imgBackground_ShengQi_public;
        Content_ShengQi = Content_ShengQi_public;

        txt_ShengQi_Name = txt_ShengQi_Name_public;
        txt_ShengQi_LV = txt_ShengQi_LV_public;
        txt_ShengQi_Info = txt_ShengQi_Info_public;
        txt_ShengQi_costXYC = txt_ShengQi_costXYC_public;
        btn_LvUp = btn_LvUp_public;
    }

    /// <summary>
    /// Opens the panel with the detail area cleared and the level-up button hidden, so nothing can
    /// be upgraded until an entry is clicked, and refreshes the shown currency count.
    /// </summary>
    public void click_show_Img_shengQi()
    {
        img_buyOKnews_ShengQi.gameObject.SetActive(false);
        showShengQiInfo_null();

        showXYC();
        imgBackground_ShengQi.gameObject.SetActive(true);
    }
    /// <summary>
    /// Clears the detail area before hiding, so reopening starts with no item shown.
    /// </summary>
    public void click_close_ImgShengQi()
    {
        showShengQiInfo_null();
        imgBackground_ShengQi.gameObject.SetActive(false);
    }


    /// <summary>
    /// 创造一个无效果圣器框
    /// </summary>
    public static void addShengQi(BaseShengQiClass whatShengQi)
    {
        // The prefab must have child objects named Image, Text_Name and Text_Lv; Text_Name
        // receives the translated name that getTheShengQiNum later matches to find the item.
        Image img = Instantiate(img_aShengQi_perfab);
        img.transform.Find("Image").GetComponent<Image>().overrideSprite = ShengQiSprite.whatShengQiSpriteUWant(whatShengQi.Name);
        img.transform.Find("Text_Name").GetComponent<Text>().text = LanguageUtils.GetTranslation("Weapon/" + whatShengQi.Name);

        Text numText = img.transform.Find("Text_Lv").GetComponent<Text>();
        numText.text = LanguageUtils.GetTranslation("等级：") + whatShengQi.LV.ToString();
        txt_ShengQiLVs.Add(numText);

        img.transform.SetParent(Content_ShengQi.transform);
        // SetParent keeps the world transform by default, which can change the local scale, so the
        // scale is reset to 1 after parenting.
        img.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
        // Height grows by 190 for each further three owned items, by integer division: 1 to 3
        // items give 200, 4 to 6 give 390, 7 give 580.
        Content_ShengQi.GetComponent<RectTransform>().sizeDelta = new Vector2(504, 200 + (C_Date.Instance.ShengQis.Count - 1) / 3 * 190);
        C_Date.Instance.ShengQi_imgs.Add(img);
    }

    /// <summary>
    /// Called with the clicked entry's GameObject; stores the found index for click_LvUp and fills
    /// the detail panel.
    /// </summary>
    public static void click_aShengQi(GameObject xGB)
    {
        theSelectNum = getTheShengQiNum(xGB);
        showShengQiInfo(theSelectNum);
    }

    /// <summary>
    /// Finds the owned index by comparing the entry's displayed name with each owned item's
    /// translated name, taking the first match. If nothing matches, it logs an error and falls back
    /// to index 0, so the first owned item is shown.
    /// </summary>
    private static int getTheShengQiNum(GameObject xGB)
    {
        string xname = xGB.transform.Find("Text_Name").GetComponent<Text>().text;
        int returnInt = -1;
        for (int i = 0; i < C_Date.Instance.ShengQis.Count; i++)
        {
            if (xname.Equals(LanguageUtils.GetTranslation("Weapon/" + C_Date.Instance.ShengQis[i].Name)))
            {
                returnInt = i;
                break;
            }
        }
        if (returnInt == -1)
        {
            Debug.LogError("!!!");
            returnInt = 0;
        }
        return returnInt;
    }

    /// <summary>
    /// 展示圣器基本信息
    /// </summary>
    /// <param name="x"></param>
    private static void showShengQiInfo(int x)
    {
        txt_ShengQi_Name.text = LanguageUtils.GetTranslation("Weapon/" + C_Date.Instance.ShengQis[x].Name);
        txt_ShengQi_LV.text = LanguageUtils.GetTranslation("等级") + "  " + C_Date.Instance.ShengQis[x].LV.ToString();
        // Effect text is chosen by the item's internal name, and {0} is filled with the value at
        // the current level. For example, the first four cases at LV 5 show 6 + 5*4 = 26%. At LV 1
        // the shown 10% equals the 0.1 that effect_ShengQi adds, and each further level adds 4
        // points, as UpLvEffect_ShengQi adds 0.04.
        switch (C_Date.Instance.ShengQis[x].Name)
        {
            case "光之圣剑": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>神圣系佣兵攻击伤害+{0}", (6 + C_Date.Instance.ShengQis[x].LV * 4) + "%</color>"); break;
            case "魔之圣剑": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>魔能系佣兵攻击伤害+{0}", (6 + C_Date.Instance.ShengQis[x].LV * 4) + "%</color>"); break;
            case "火焰圣剑": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>烈焰系佣兵攻击伤害+{0}", (6 + C_Date.Instance.ShengQis[x].LV * 4) + "%</color>"); break;
            case "冰霜圣剑": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>冰霜系佣兵攻击伤害+{0}", (6 + C_Date.Instance.ShengQis[x].LV * 4) + "%</color>"); break;
            case "丰收之叶": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>资源产量+{0}", (3 + C_Date.Instance.ShengQis[x].LV * 2) + "%</color>"); break;
            case "大魔法帽": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>技能伤害+{0}", (3 + C_Date.Instance.ShengQis[x].LV * 2) + "%</color>"); break;
            case "黄金之心": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>金币获得量+{0}", (3 + C_Date.Instance.ShengQis[x].LV * 2) + "%</color>"); break;
            // The four per-attack items show the values used in C_ShengQi_Skill: 0.4 + 0.2*LV
            // percent attack, 20 + 10*LV resource, 0.4 + 0.15*LV times the summed attack, and 35 +
            // 15*LV percent of attack as gold.
            case "红龙之心": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>佣兵攻击时，有0.015%概率使自身攻击力+{0}%(离线也能触发，但概率有所降低){1}", 0.4 + C_Date.Instance.ShengQis[x].LV * 0.2, "</color>"); break;
            case "摄取之爪": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>佣兵攻击时有10%概率获得自身属性的{0}资源。(离线也有效果){1}", 20 + C_Date.Instance.ShengQis[x].LV * 10, "</color>"); break;
            case "钢炼拳套": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>钢铁系佣兵攻击时，有10%概率打出小钢铁神拳，造成所有钢铁系佣兵攻击力总和*{0}点伤害{1}", (0.4 + C_Date.Instance.ShengQis[x].LV * 0.15).ToString(), "</color>"); break;
            case "光之匕首": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>神圣系佣兵攻击伤害+{0}", (4 + C_Date.Instance.ShengQis[x].LV * 3) + "%</color>"); break;
            case "魔之匕首": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>魔能系佣兵攻击伤害+{0}", (4 + C_Date.Instance.ShengQis[x].LV * 3) + "%</color>"); break;
            case "焰之匕首": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>烈焰系佣兵攻击伤害+{0}", (4 + C_Date.Instance.ShengQis[x].LV * 3) + "%</color>"); break;
            case "冰之匕首": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>冰霜系佣兵攻击伤害+{0}", (4 + C_Date.Instance.ShengQis[x].LV * 3) + "%</color>"); break;
            case "力量巨剑": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>所有佣兵攻击伤害+{0}",(3+C_Date.Instance.ShengQis[x].LV*2)+"%</color>");break;
            case "黄金权杖": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>佣兵攻击时,有5%概率获得等同于自身{0}%攻击力值的金币。(离线也有效果){1}", 35 + C_Date.Instance.ShengQis[x].LV * 15, "</color>"); break;
            case "圣龙项链": txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>佣兵攻击伤害+{0}%，技能伤害+{1}%，资源产量+{2}%，金币获得量+{3}%。{4}", C_Date.Instance.ShengQis[x].LV * 10 + "", C_Date.Instance.ShengQis[x].LV * 10 + "", C_Date.Instance.ShengQis[x].LV * 10 + "", C_Date.Instance.ShengQis[x].LV * 10 + "", "</color>"); break;
            // An unknown name leaves only the description line added below.
            default:
                txt_ShengQi_Info.text = "";
                break;
        }
        // The description always follows on a new line and is translated under the WeaponDesc/ key
        // prefix.
        txt_ShengQi_Info.text = txt_ShengQi_Info.text + "\n" + LanguageUtils.GetTranslation("WeaponDesc/" + C_Date.Instance.ShengQis[x].Description);
        txt_ShengQi_costXYC.text = C_Date.Instance.ShengQis[x].CostXYC.ToString();

        // Shown only once an item is selected; showShengQiInfo_null hides it again.
        btn_LvUp.gameObject.SetActive(true);
    }

    /// <summary>
    /// Works through the public references, which Start made point to the same components as the
    /// static copies.
    /// </summary>
    private void showShengQiInfo_null()
    {
        txt_ShengQi_Name_public.text = "";
        txt_ShengQi_LV_public.text = "";
        txt_ShengQi_Info_public.text = "";
        btn_LvUp_public.gameObject.SetActive(false);
    }

    /// <summary>
    /// 对应效果
    /// </summary>
    /// <param name="whichBianHao"></param>
    public static void effect_ShengQi(int whichBianHao)
    {
        // Applies the bonus an item gives when first gained, keyed by the index the gain methods
        // pass in. Numbers 7, 8, 9 and 15 have no standing bonus because their effects run per
        // attack in C_ShengQi_Skill; any other number only logs.
        switch (whichBianHao)
        {
            case 0://光之圣剑  神圣攻击系数+10%
                // ATK_CanShu holds one attack multiplier per slot: the four single-type cases
                // write slots 5, 4, 3 and 2, and the all-unit cases add to slots 0 to 6.
                C_Date.Instance.ATK_CanShu[5] += 0.1;
                break;
            case 1://魔之圣剑  魔能攻击系数+10%
                C_Date.Instance.ATK_CanShu[4] += 0.1;
                break;
            case 2://火焰圣剑  烈焰系攻击系数+10%
                C_Date.Instance.ATK_CanShu[3] += 0.1;
                break;
            case 3://冰霜圣剑  冰霜系攻击系数+10%
                C_Date.Instance.ATK_CanShu[2] += 0.1;
                break;
            case 4://丰收之叶  資源获得量+5%
                C_Date.Instance.ZiYuan_CanShu += 0.05f;
                break;
            case 5://大魔法帽  技能伤害系数+5%
                C_Date.Instance.Skill_CanShu += 0.05f;
                break;
            case 6://黄金之心  金币获得量+5%
                C_Date.Instance.Gold_CanShu += 0.05f;
                break;
            case 10://光之匕首 神圣攻击系数+7%
                C_Date.Instance.ATK_CanShu[5] += 0.07;
                break;
            case 11://魔之匕首 魔能攻击系数+7%
                C_Date.Instance.ATK_CanShu[4] += 0.07;
                break;
            case 12://炎之匕首 烈焰系攻击系数+7%
                C_Date.Instance.ATK_CanShu[3] += 0.07;
                break;
            case 13://冰之匕首 冰霜系攻击系数+7%
                C_Date.Instance.ATK_CanShu[2] += 0.07;
                break;
            case 14://力量巨剑 所有佣兵攻击力+5%
                for (int i = 0; i < 7; i++)
                    C_Date.Instance.ATK_CanShu[i] += 0.05;
                break;
            case 16://圣龙项链 佣兵+10% 技能+10% 产量+10% 金币+10%
                for (int i = 0; i < 7; i++)
                    C_Date.Instance.ATK_CanShu[i] += 0.1;
                C_Date.Instance.ZiYuan_CanShu += 0.1f;
                C_Date.Instance.Skill_CanShu += 0.1f;
                C_Date.Instance.Gold_CanShu += 0.1f;
                break;
            case 7:
            case 8:
            case 9:
            case 15:
                break;
            default: Debug.Log("shengqi error"); break;
        }
    }
    /// <summary>
    /// 升级圣器的属性變化
    /// </summary>
    /// <param name="x">要升級圣器的編號</param>
    public static void UpLvEffect_ShengQi(int x, int level = 1)
    {
        int maxLevelUp;    // 等级上限
        // Clamps the requested levels so LV never passes 999999. At LV 999998 with level 5, only 1
        // level is applied; at the cap, or with level 0 or below, the method returns before
        // changing anything.
        maxLevelUp = Mathf.Min(level, 999999 - C_Date.Instance.ShengQis[x].LV);
        if (maxLevelUp <= 0) return;
        // Each case adds its per-level increment times the levels actually gained; for example, 3
        // levels of a 0.04 item add 0.12 to its multiplier. The four per-attack items only gain
        // LV, which C_ShengQi_Skill reads on each attack, and an unknown name logs but still gains
        // the levels.
        switch (C_Date.Instance.ShengQis[x].Name)
        {
            case "光之圣剑"://  del=0  神圣攻击系数+ 0.04*LV
                C_Date.Instance.ATK_CanShu[5] += 0.04 * maxLevelUp;
                break;
            case "魔之圣剑"://  del=1 魔能攻击系数+0.04*LV
                C_Date.Instance.ATK_CanShu[4] += 0.04 * maxLevelUp;
                break;
            case "火焰圣剑"://  del=2 烈焰系攻击系数+0.04*LV
                C_Date.Instance.ATK_CanShu[3] += 0.04 * maxLevelUp;
                break;
            case "冰霜圣剑"://  del=3 冰霜系攻击系数+0.04*LV
                C_Date.Instance.ATK_CanShu[2] += 0.04 * maxLevelUp;
                break;
            case "丰收之叶"://  del=4 资源获得量+0.02*LV
                C_Date.Instance.ZiYuan_CanShu += 0.020f * maxLevelUp;
                break;
            case "大魔法帽"://  del=5 技能伤害系数+0.02*LV
                C_Date.Instance.Skill_CanShu += 0.020f * maxLevelUp;
                break;
            case "黄金之心"://  del=6 金币获得量+0.02*LV
                C_Date.Instance.Gold_CanShu += 0.020f * maxLevelUp;
                break;
            case "光之匕首"://  del=10  神圣攻击系数+ 0.03*LV
                C_Date.Instance.ATK_CanShu[5] += 0.03 * maxLevelUp;
                break;
            case "魔之匕首"://  del=11 魔能攻击系数+0.03*LV
                C_Date.Instance.ATK_CanShu[4] += 0.03 * maxLevelUp;
                break;
            case "焰之匕首"://  del=12  烈焰系攻击系数+0.03*LV
                C_Date.Instance.ATK_CanShu[3] += 0.03 * maxLevelUp;
                break;
            case "冰之匕首"://  del=13 冰霜系攻击系数+0.03*LV
                C_Date.Instance.ATK_CanShu[2] += 0.03 * maxLevelUp;
                break;
            case "力量巨剑"://  del=14 所有佣兵攻击力+0.02*LV
                for (int i = 0; i < 7; i++)
                    C_Date.Instance.ATK_CanShu[i] += 0.02 * maxLevelUp;
                break;
            case "圣龙项链"://  del=16   佣兵+10  技能+10 产量+10  金币+10
                for (int i = 0; i < 7; i++)
                    C_Date.Instance.ATK_CanShu[i] += 0.1 * maxLevelUp;
                C_Date.Instance.ZiYuan_CanShu += 0.100f * maxLevelUp;
                C_Date.Instance.Skill_CanShu += 0.100f * maxLevelUp;
                C_Date.Instance.Gold_CanShu += 0.100f * maxLevelUp;
                break;
            case "红龙之心":
            case "摄取之爪":
            case "钢炼拳套":
            case "黄金权杖":
                break;
            default: Debug.Log("shengqi UpLv error"); break;
        }
        // The label is found at the same owned index x, and Unity's null check on it skips a
        // destroyed label.
        C_Date.Instance.ShengQis[x].LV += maxLevelUp;

        //修改界面圣器等级显示
        if (txt_ShengQiLVs[x])
            txt_ShengQiLVs[x].text = LanguageUtils.GetTranslation("等级：") + C_Date.Instance.ShengQis[x].LV.ToString();
    }

    /// <summary>
    /// 点击升级按钮
    /// </summary>
    public void click_LvUp()
    {
        // Currency is checked and taken before the level rises. LV < 999999 leaves room for the
        // last level up to the 999999 cap.
        if (theSelectNum != -1)
        {
            if (C_Date.Instance.XingYunCao >= C_Date.Instance.ShengQis[theSelectNum].CostXYC)
            {
                if (C_Date.Instance.ShengQis[theSelectNum].LV < 999999)
                {
                    // The cost is taken as a negative change through C_pan_XingYunCao, and
                    // UpLvEffect_ShengQi then applies its default of one level.
                    C_pan_XingYunCao.changeXingYunCao(-1 * C_Date.Instance.ShengQis[theSelectNum].CostXYC);
                    UpLvEffect_ShengQi(theSelectNum);
                    // Redraws the panel so the new LV, effect value and cost appear.
                    showShengQiInfo(theSelectNum);
                    C_Client.show_littleNews("{0} 升了1级！", "<color=#9400D3>" + LanguageUtils.GetTranslation("Weapon/" + C_Date.Instance.ShengQis[theSelectNum].Name) + "</color>");
                    showXYC();
                }
                else
                    C_Client.show_littleNews("该圣器等级已达上限！");
            }
            else
            {
                C_Client.show_littleNews("幸运草不足");
            }
        }

    }

    /// <summary>
    /// Copies the current currency count into the panel label; called when the panel opens and
    /// after each upgrade.
    /// </summary>
    void showXYC()
    {
        txt_ShengQi_XYCnum.text = C_Date.Instance.XingYunCao.ToString();
    }


    /// <summary>
    /// 购买指定圣器，在商店调用
    /// </summary>
    /// <param name="which"></param>
    public static void toAddAShengQi(int which)
    {
        // which serves both as the ShengQis_All index and as the effect_ShengQi key. If the item
        // is already owned, the call does nothing: a bought duplicate neither levels up nor adds a
        // second entry.
        BaseShengQiClass whatShengQi = C_Date.Instance.ShengQis_All[which];
        if (!C_Date.Instance.ShengQis.Contains(whatShengQi))
        {
            C_Date.Instance.ShengQis.Add(whatShengQi);
            addShengQi(whatShengQi);
            effect_ShengQi(which);
        }

    }

    /// <summary>
    /// 开宝箱获得圣器
    /// </summary>
    public static void getAShengQi()
    {
        // Weights come from each item's QuanZhong in ShengQis_All order, and the index returned by
        // QuanZhongClass.theOne_QuanZhong selects the item in ShengQis_All and its picture in
        // ShengQiSprites.
        List<int> nums = new List<int>();
        for (int i = 0; i < C_Date.Instance.ShengQis_All.Count; i++)
        {
            nums.Add(C_Date.Instance.ShengQis_All[i].QuanZhong);
        }
        int x = QuanZhongClass.theOne_QuanZhong(nums);
        BaseShengQiClass whatShengQi = C_Date.Instance.ShengQis_All[x];
        if (!C_Date.Instance.ShengQis.Contains(whatShengQi))
        {
            C_Date.Instance.ShengQis.Add(whatShengQi);
            addShengQi(whatShengQi);
            effect_ShengQi(x);
            C_Client.show_ImageAndBtnOK_commonNews(LanguageUtils.GetTranslation("获得了 {0} ！", "<color=#ffff00>" + LanguageUtils.GetTranslation("Weapon/" + whatShengQi.Name) + "</color>"), ShengQiSprite.ShengQiSprites[x]);
        }
        else
        {
            // Positions in ShengQis follow the order items were gained, so the owned entry is
            // found by comparing BianHao with the drawn index.
            for (int i = 0; i < C_Date.Instance.ShengQis.Count; i++)//升级对应圣器
            {
                if (C_Date.Instance.ShengQis[i].BianHao == x)
                {
                    UpLvEffect_ShengQi(i);
                    break;
                }
            }
            C_Client.show_ImageAndBtnOK_commonNews(LanguageUtils.GetTranslation("{0} 升了1级！", "<color=#ffff00>" + LanguageUtils.GetTranslation("Weapon/" + whatShengQi.Name) + "</color>"), ShengQiSprite.ShengQiSprites[x]);
        }
    }
    /// <summary>
    /// 获得指定圣器
    /// </summary>
    public static void getAZhiDingShengQi(int x)
    {
        // Same gain-or-level path as getAShengQi, with the item chosen by the caller instead of by
        // weight; an x at or past the count of ShengQis_All does nothing and shows no message.
        if (x < C_Date.Instance.ShengQis_All.Count)
        {
            BaseShengQiClass whatShengQi = C_Date.Instance.ShengQis_All[x];
            if (!C_Date.Instance.ShengQis.Contains(whatShengQi))
            {
                C_Date.Instance.ShengQis.Add(whatShengQi);
                addShengQi(whatShengQi);
                effect_ShengQi(x);
                C_Client.show_ImageAndBtnOK_commonNews(LanguageUtils.GetTranslation("获得了 {0} ！", "<color=#ffff00>" + LanguageUtils.GetTranslation("Weapon/" + whatShengQi.Name) + "</color>"), ShengQiSprite.ShengQiSprites[x]);
            }
            else
            {
                for (int i = 0; i < C_Date.Instance.ShengQis.Count; i++)//升级对应圣器
                {
                    if (C_Date.Instance.ShengQis[i].BianHao == x)
                    {
                        UpLvEffect_ShengQi(i);
                        break;
                    }
                }
                C_Client.show_ImageAndBtnOK_commonNews(LanguageUtils.GetTranslation("{0} 升了1级！", "<color=#ffff00>" + LanguageUtils.GetTranslation("Weapon/" + whatShengQi.Name) + "</color>"), ShengQiSprite.ShengQiSprites[x]);
            }
        }
    }
}
