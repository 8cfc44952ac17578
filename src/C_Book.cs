/*
 * Drives a game menu panel with five features: a random tips popup, a settings dialog, the
 * ChongBai worship choice, a one-click rebirth, and a live damage ranking. The settings dialog
 * copies the flags from C_Date.Instance into its toggles when it opens and writes them back when
 * it closes. For worship, a pending pick is held in CBx and committed to
 * C_Date.Instance.which_ChongBai. Effect_ChongBai and UnEffect_ChongBai apply and revert matching
 * stat changes, and timed effects reschedule themselves until the static round counter
 * chongBai_XunHuan changes. The damage ranking rebuilds pooled rows once a second while it is
 * open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityEngine.SceneManagement;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class C_Book : MonoBehaviour
{

    public Image Image_Setting;
    public Toggle Toggle_diXiaoHao;
    public Toggle Toggle_showDamInSoldier;
    public Toggle Toggle_showDamInBOSS;
    public Toggle Toggle_showSkill;

    public Image Image_ChongBai;
    public Text txt_ChongBai_Title;
    public Button[] Button_CBs = new Button[7];
    private int CBx = -1;//规定-1代表没有选择崇拜，0--食道之神，1--钢铁巨像，2--永恒冰凌，3--灼日星心，4--魔师天征，5--神圣欧拉，6--无神之人
    /// <summary>
    /// Tint for worship buttons that are not chosen; the chosen button is tinted Color.yellow
    /// instead.
    /// </summary>
    private static Color color_ChongBaiNoSelect = new Color(246f / 255f, 1f, 233f / 255f);

    #region clickZhiShi
    public void click_ZhiShi()
    {
        // The int overload of Random.Range excludes its upper bound, so i falls in 0..6, one value
        // for each case below.
        int i = UnityEngine.Random.Range(0, 7);
        string s = "";
        switch (i)
        {
            case 0:
                s = "士兵升级到一定等级时，{0}50级：攻击力翻倍{0}75级：攻击间隔减20%{0}100级：攻击力再翻倍，攻击间隔再减20%";
                break;
            case 1:
                s = "把士兵的技能解锁了，才能发挥士兵最大的作用！";
                break;
            case 2:
                s = "攻击速度的极限是0.02秒。";
                break;
            case 3:
                s = "建筑等级每50级，该建筑产量+17%{0}（冰霜、烈焰为+1.7%）";
                break;
            case 4:
                s = "幸运草佣兵购买一次后，以后免费！";
                break;
            case 5:
                s = "每打掉一个BOSS，都将获得1个进化名额！可以在雇佣界面进化佣兵。";
                break;
            case 6:
                s = "两个相同的技能，效果可叠加。";
                break;
            default:
                s = "额~";
                break;
        }
        // Cases 0 and 3 mark line breaks with {0}, and "\n" is passed as the extra argument to the
        // translation call.
        s = LanguageUtils.GetTranslation(s,"\n");
        C_Client.show_haveImglittleNews(s, SoldierSprite.whatSoldierSpriteUWant("鹿战士"));
    }
    #endregion

    #region click_Setting
    public void click_Setting()
    {
        // Toggles are loaded from C_Date.Instance before the panel is shown, so it opens with the
        // stored values.
        showSetting();
        Image_Setting.gameObject.SetActive(true);
    }

    public void clickClose_Setting()
    {
        // Settings are committed only here, when the dialog closes; toggling switches while it is
        // open changes nothing until then.
        change_diXiaoHao();
        change_showDamInSoldier();
        change_showDamInBOSS();
        change_showSkill();
        Image_Setting.gameObject.SetActive(false);
    }

    /// <summary>
    /// 切换刀小号关闭。1：极简数值显示，0：复杂数值显示。
    /// </summary>
    private void change_diXiaoHao()
    {
        // Besides storing the flag, this pushes the matching mode to C_Client right away so the
        // gold display switches at once.
        if (Toggle_diXiaoHao.isOn)
        {
            C_Date.Instance.diXiaoHao = 1;
            C_Client.change_showGoldTxtOrShowImg(1);
        }
        else
        {
            C_Date.Instance.diXiaoHao = 0;
            C_Client.change_showGoldTxtOrShowImg(0);
        }
    }

    /// <summary>
    /// 切换小兵伤害显示开关。1：直接显示符号图标，0：显示伤害数字。
    /// </summary>
    private void change_showDamInSoldier()
    {
        if (Toggle_showDamInSoldier.isOn)
        {
            C_Date.Instance.showDamInSoldier = 1;
        }
        else
        {
            C_Date.Instance.showDamInSoldier = 0;
        }
    }

    /// <summary>
    /// 切换BOSS伤害显示。1：滚动显示，0：显示最终伤害。
    /// </summary>
    private void change_showDamInBOSS()
    {
        if (Toggle_showDamInBOSS.isOn)
        {
            C_Date.Instance.showDamInBOSS = 1;
        }
        else
        {
            C_Date.Instance.showDamInBOSS = 0;
        }
    }

    /// <summary>
    /// 切换技能显示ON。1：显示，0：不显示。
    /// </summary>
    private void change_showSkill()
    {
        if (Toggle_showSkill.isOn)
        {
            C_Date.Instance.showSkill = 1;
        }
        else
        {
            C_Date.Instance.showSkill = 0;
        }
    }

    /// <summary>
    /// 显示设置
    /// </summary>
    private void showSetting()
    {
        // Only a stored 1 turns a toggle on; any other value shows it off, and that becomes 0 on
        // the next close.
        if (C_Date.Instance.diXiaoHao == 1)
        {
            Toggle_diXiaoHao.isOn = true;
        }
        else
        {
            Toggle_diXiaoHao.isOn = false;
        }

        if (C_Date.Instance.showDamInSoldier == 1)
        {
            Toggle_showDamInSoldier.isOn = true;
        }
        else
        {
            Toggle_showDamInSoldier.isOn = false;
        }

        if (C_Date.Instance.showDamInBOSS == 1)
        {
            Toggle_showDamInBOSS.isOn = true;
        }
        else
        {
            Toggle_showDamInBOSS.isOn = false;
        }

        if (C_Date.Instance.showSkill == 1)
        {
            Toggle_showSkill.isOn = true;
        }
        else
        {
            Toggle_showSkill.isOn = false;
        }
    }
    #endregion

    #region 崇拜
    /// <summary>
    /// 点击崇拜
    /// </summary>
    public void click_ChongBai()
    {
        // Worship stays locked until the soldier in guYongs slot 20 has been hired.
        if (C_Date.Instance.guYongs[20].isBeGuYong == false)
        {
            C_Client.show_littleNews("你需要先拥有天使战士，才能解锁崇拜。");
            return;
        }
        // Clears any pick left over from an earlier visit, so OK cannot commit a stale choice.
        CBx = -1;
        showTheChongBai();
        Image_ChongBai.gameObject.SetActive(true);
    }

    /// <summary>
    /// 展现选择的崇拜
    /// </summary>
    private void showTheChongBai()
    {
        //判断崇拜，展示崇拜
        for (int i = 0; i < 7; i++)
        {
            // Every button is reset to the unselected tint first, so at most one button stays
            // yellow.
            Button_CBs[i].GetComponent<Image>().color = color_ChongBaiNoSelect;
        }
        if (C_Date.Instance.which_ChongBai >= 0 && C_Date.Instance.which_ChongBai <= 6)
        {
            Button_CBs[C_Date.Instance.which_ChongBai].GetComponent<Image>().color = Color.yellow;
        }

        // This default title stays when which_ChongBai is outside 0..6, for example -1 when
        // nothing is chosen.
        string str_chongBai = LanguageUtils.GetTranslation("选择你的崇拜");
        switch ((int)C_Date.Instance.which_ChongBai)
        {
            case 0:
                str_chongBai = LanguageUtils.GetTranslation("当前崇拜：食道之神");
                break;
            case 1:
                str_chongBai = LanguageUtils.GetTranslation("当前崇拜：钢铁巨像");
                break;
            case 2:
                str_chongBai = LanguageUtils.GetTranslation("当前崇拜：永恒冰凌");
                break;
            case 3:
                str_chongBai = LanguageUtils.GetTranslation("当前崇拜：灼日星心");
                break;
            case 4:
                str_chongBai = LanguageUtils.GetTranslation("当前崇拜：魔师天征");
                break;
            case 5:
                str_chongBai = LanguageUtils.GetTranslation("当前崇拜：神圣欧拉");
                break;
            case 6:
                str_chongBai = LanguageUtils.GetTranslation("当前崇拜：无神之人");
                break;
        }
        txt_ChongBai_Title.text = str_chongBai;
    }

    /// <summary>
    /// 可选的崇拜点击
    /// </summary>
    public void click_ChongBai_selectOne(int x)
    {
        // Picks are accepted only while no worship is committed; after that, clicks do nothing
        // until a reset. x indexes Button_CBs directly, so it is expected to be in 0..6.
        if (C_Date.Instance.which_ChongBai == -1)
        {
            CBx = x;
            for (int i = 0; i < 7; i++)
            {
                Button_CBs[i].GetComponent<Image>().color = color_ChongBaiNoSelect;
            }
            Button_CBs[x].GetComponent<Image>().color = Color.yellow;
        }
    }

    /// <summary>
    /// 崇拜OK
    /// </summary>
    public void click_ChongBai_ok()
    {
        // CBx is -1 unless a pick was made during this visit, so pressing OK without a pick, or
        // with a worship already active, only closes the panel.
        if (CBx >= 0 && CBx <= 6)
        {
            // which_ChongBai must be set before Effect_ChongBai runs, because that method and its
            // timers branch on it.
            C_Date.Instance.which_ChongBai = CBx;
            showTheChongBai();
            Effect_ChongBai();
            switch (CBx)
            {
                case 0:
                    C_Client.show_littleNews("当前崇拜：食道之神。所有面包系佣兵攻击伤害+3%，面包生产间隔-1。所有资源产量+15%");
                    break;
                case 1:
                    C_Client.show_littleNews("当前崇拜：钢铁巨像。所有钢铁系佣兵攻击伤害+3%，钢铁生产间隔-1。每隔30秒，发动一次钢铁神拳");
                    break;
                case 2:
                    C_Client.show_littleNews("当前崇拜：永恒冰凌。所有寒冰系佣兵攻击伤害+3%，寒冰生产间隔-1。每隔100秒，冰霜之屋的等级+1");
                    break;
                case 3:
                    C_Client.show_littleNews("当前崇拜：灼日星心。所有烈焰系佣兵攻击伤害+3%，烈焰生产间隔-1。烈焰系士兵攻击时附加额外火焰伤害");
                    break;
                case 4:
                    C_Client.show_littleNews("当前崇拜：魔师天征。所有魔能系佣兵攻击伤害+3%，魔能生产间隔-1。所有技能伤害+15%");
                    break;
                case 5:
                    C_Client.show_littleNews("当前崇拜：神圣欧拉。所有神圣系佣兵攻击伤害+3%，神圣生产间隔-1。每隔10秒，增加所有佣兵攻击力");
                    break;
                case 6:
                    C_Client.show_littleNews("当前崇拜：无神之人。所有佣兵攻击伤害+6%");
                    break;
            }
        }
        Image_ChongBai.gameObject.SetActive(false);
    }

    /// <summary>
    /// 崇拜效果
    /// </summary>
    public static void Effect_ChongBai()
    {
        // Each case changes the same fields that the matching case in UnEffect_ChongBai changes
        // back. For example, case 4 adds 0.15 to Skill_CanShu, lowers ProduceCD[4] by 1 and adds
        // 0.03 to ATK_CanShu[4]. The method has to run once per commit, or the bonuses stack.
        switch ((int)C_Date.Instance.which_ChongBai)
        {
            //食道之神
            case 0:
                C_Date.Instance.ZiYuan_CanShu += 0.15f;
                C_Date.Instance.ProduceCD[0]--;
                C_Date.Instance.ATK_CanShu[0] += 0.03;
                break;
            //钢铁战士
            case 1:
                // Starts a repeating 30-second timer. Undoing case 1 adds back the interval and
                // attack and ends the timer: its next tick sees that chongBai_XunHuan moved on.
                Effect_ChongBai_GangTie();
                C_Date.Instance.ProduceCD[1]--;
                C_Date.Instance.ATK_CanShu[1] += 0.03;
                break;
            //寒冰战士
            case 2:
                Effect_ChongBai_BingShuang();
                C_Date.Instance.ProduceCD[2]--;
                C_Date.Instance.ATK_CanShu[2] += 0.03;
                break;
            //火焰战士
            case 3:
                C_Date.Instance.ProduceCD[3]--;
                C_Date.Instance.ATK_CanShu[3] += 0.03;
                break;
            //魔法战士
            case 4:
                C_Date.Instance.Skill_CanShu += 0.15f;
                C_Date.Instance.ProduceCD[4]--;
                C_Date.Instance.ATK_CanShu[4] += 0.03;
                break;
            //天使战士
            case 5:
                Effect_ChongBai_ShenSheng();
                C_Date.Instance.ProduceCD[5]--;
                C_Date.Instance.ATK_CanShu[5] += 0.03;
                break;
            //无神论战士
            case 6:
                // The godless worship gives no production change; instead it adds 0.06 to each of
                // the first seven ATK_CanShu entries.
                for (int i = 0; i < 7; i++)
                {
                    C_Date.Instance.ATK_CanShu[i] += 0.06;
                }
                break;
        }
    }

    /// <summary>
    /// 取消崇拜效果
    /// </summary>
    public static void UnEffect_ChongBai()
    {
        // The round counter is bumped first, so every pending periodic callback returns on its
        // next tick without acting or rescheduling.
        chongBai_XunHuan++;
        // This reads which_ChongBai, so it must run while the old worship is still stored, not
        // after it has been cleared to -1.
        switch ((int)C_Date.Instance.which_ChongBai)
        {
            //食道之神
            case 0:
                C_Date.Instance.ZiYuan_CanShu -= 0.15f;
                C_Date.Instance.ProduceCD[0]++;
                C_Date.Instance.ATK_CanShu[0] -= 0.03;
                break;
            //钢铁战士
            case 1:
                C_Date.Instance.ProduceCD[1]++;
                C_Date.Instance.ATK_CanShu[1] -= 0.03;
                break;
            //寒冰战士
            case 2:
                C_Date.Instance.ProduceCD[2]++;
                C_Date.Instance.ATK_CanShu[2] -= 0.03;
                break;
            //火焰战士
            case 3:
                C_Date.Instance.ProduceCD[3]++;
                C_Date.Instance.ATK_CanShu[3] -= 0.03;
                break;
            //魔法战士
            case 4:
                C_Date.Instance.Skill_CanShu -= 0.15f;
                C_Date.Instance.ProduceCD[4]++;
                C_Date.Instance.ATK_CanShu[4] -= 0.03;
                break;
            //天使战士
            case 5:
                C_Date.Instance.ProduceCD[5]++;
                C_Date.Instance.ATK_CanShu[5] -= 0.03;
                break;
            //无神论战士
            case 6:
                for (int i = 0; i < 7; i++)
                {
                    C_Date.Instance.ATK_CanShu[i] -= 0.06;
                }
                break;
        }
    }

    /// <summary>
    /// 崇拜的周期效果属于哪一轮：取消崇拜时加一，上一轮的计时在下一次到点时就此停下
    /// </summary>
    private static int chongBai_XunHuan;

    /// <summary>
    /// 钢铁巨像相关
    /// </summary>
    private static void Effect_ChongBai_GangTie()
    {
        // Each tick checks the round and the worship again before it acts and reschedules, so a
        // reset ends the loop even when the same worship is picked again before the next tick.
        if (C_Date.Instance.which_ChongBai == 1)
        {
            // Captures the current round so the callback can tell whether a reset happened while
            // it waited.
            int xunHuan = chongBai_XunHuan;
            Timer.Wait(30, () =>
            {
                if (xunHuan != chongBai_XunHuan) return;
                // The sum starts at 1 and adds the ATK of every soldier whose ziYuan is 1.
                long gangTieTotalATK = 1;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].ziYuan == 1)
                    {
                        gangTieTotalATK += C_Date.Instance.Soldiers[i].ATK;
                    }
                }
                // A negative value means the long sum wrapped around. Both that case and anything
                // above 9e18 are clamped to 9e18, so change_Both always receives a positive value.
                if (gangTieTotalATK > 9000000000000000000 || gangTieTotalATK < 0)
                {
                    gangTieTotalATK = 9000000000000000000;
                }
                C_Client.change_Both(gangTieTotalATK);
                // Schedules the next 30-second tick; the worship and round checks at the top
                // decide whether it acts.
                Effect_ChongBai_GangTie();
            });
        }
    }

    /// <summary>
    /// 永恒冰凌相关
    /// </summary>
    private static void Effect_ChongBai_BingShuang()
    {
        if (C_Date.Instance.which_ChongBai == 2)
        {
            // Every 100 seconds this calls toBuild(2), which the worship message describes as +1
            // level for the frost building. The loop stops on the first tick after a reset.
            int xunHuan = chongBai_XunHuan;
            Timer.Wait(100, () =>
            {
                if (xunHuan != chongBai_XunHuan) return;
                C_pan_ZiYuan.toBuild(2);
                Effect_ChongBai_BingShuang();
            });
        }
    }

    /// <summary>
    /// 天使战士相关
    /// </summary>
    private static void Effect_ChongBai_ShenSheng()
    {
        if (C_Date.Instance.which_ChongBai == 5)
        {
            int xunHuan = chongBai_XunHuan;
            Timer.Wait(10, () =>
            {
                if (xunHuan != chongBai_XunHuan) return;
                // The bonus is 1 plus the LV of every soldier whose ziYuan is 5. For example, two
                // such soldiers at LV 10 and 20 give 31 attack to each soldier every 10 seconds.
                int tianShiZhanShiTotalLV = 1;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].ziYuan == 5)
                    {
                        tianShiZhanShiTotalLV += C_Date.Instance.Soldiers[i].LV;
                    }
                }
                // The loop index is used as the soldier index for both the attack increase and the
                // floating text.
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    C_pan_Soldier.public_addATK(i, tianShiZhanShiTotalLV);
                    C_Client.show_SkillTxt(i, LanguageUtils.GetTranslation("神圣欧拉祝福:+") + tianShiZhanShiTotalLV.ToString() + LanguageUtils.GetTranslation("攻击力"));
                }
                Effect_ChongBai_ShenSheng();
            });
        }
    }

    /// <summary>
    /// 重置崇拜
    /// </summary>
    public void click_ChongBai_reset()
    {
        // A reset is possible only while a worship in 0..6 is active, and it costs 100 XingYunCao.
        if (C_Date.Instance.which_ChongBai >= 0 && C_Date.Instance.which_ChongBai <= 6)
        {
            if (C_Date.Instance.XingYunCao >= 100)
            {
                // Payment, then undoing the effects while which_ChongBai still names the old
                // worship, then clearing it. The undo has to come before the clear.
                C_pan_XingYunCao.changeXingYunCao(-100);
                UnEffect_ChongBai();
                C_Date.Instance.which_ChongBai = -1;
                showTheChongBai();
            }
            else
            {
                C_Client.show_littleNews("幸运草不足");
            }
        }
        else
        {
            C_Client.show_littleNews("当前未选择崇拜，无需重置。");
        }
    }
    #endregion

    public void click_toShangChuanXYCQC()
    {
        // Sets XYCsc_jieDuan back to 0 unless it is already 3; stage 3 is left as it is.
        if (C_Date.Instance.XYCsc_jieDuan != 3)
        {
            C_Date.Instance.XYCsc_jieDuan = 0;
        }
    }

    private IEnumerator toShangChuanXYCQC()
    {
        // The target path is keyed by the device's unique identifier, with one file per stored
        // value.
        string url_xyc = "https://save-store.example/IDs/ID:" + SystemInfo.deviceUniqueIdentifier + "/XYC_ChongZhiDuoShao.json";
        string body = C_Date.Instance.XYC_ChongZhiDuoShao.ToString();
        byte[] bodyRaw = System.Text.Encoding.UTF8.GetBytes(body);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        // Unity's WWW sends a POST when it has a body, so this header asks the server to treat the
        // request as a PUT.
        headers.Add("X-HTTP-Method-Override", "PUT");
        WWW www = new WWW(url_xyc, bodyRaw, headers);
        yield return www;
        // Only a successful response is logged; a failed request is dropped without a retry.
        if (www.isDone && www.error == null)
        {
            Debug.Log("XYC_ChongZhiDuoShao " + www.text);
        }
    }

    private string json_XYC_ChongZhiDuoShao;

    private string json_XYC_GouMaiJiLu;
    private IEnumerator toShangChuanXYCBuyQC()
    {
        // The purchase record is serialized to JSON with LitJson and kept in this field before it
        // is sent.
        json_XYC_GouMaiJiLu = JsonMapper.ToJson(C_Date.Instance.XYC_GouMaiJiLu);
        string url_xyc = "https://save-store.example/IDs/ID:" + SystemInfo.deviceUniqueIdentifier + "/XYC_GouMaiJiLu.json";
        string body = json_XYC_GouMaiJiLu;
        byte[] bodyRaw = System.Text.Encoding.UTF8.GetBytes(body);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("X-HTTP-Method-Override", "PUT");
        WWW www = new WWW(url_xyc, bodyRaw, headers);
        yield return www;
        if (www.isDone && www.error == null)
        {
            Debug.Log("XYC_GouMaiJiLu " + www.text);
        }
    }

    #region 一键转生

    /// <summary>
    /// 一键转生1
    /// </summary>
    public static void click_ReStartGameYES()
    {
        // The count and each entry's BianHao and LV are written to prefs under indexed keys before
        // firstSet runs. For example, two entries give howMuchShengQi=2 plus ShengQiBianHao0,
        // ShengQiLV0, ShengQiBianHao1 and ShengQiLV1.
        int howMuch = C_Date.Instance.ShengQis.Count;
        SavePrefsManager.SetInt("howMuchShengQi", howMuch);
        for (int i = 0; i < howMuch; i++)
        {
            SavePrefsManager.SetInt("ShengQiBianHao" + i, C_Date.Instance.ShengQis[i].BianHao);
            SavePrefsManager.SetInt("ShengQiLV" + i, C_Date.Instance.ShengQis[i].LV);
        }
        // The reset state is saved before the scene load, so the reload starts from it.
        C_Date.Instance.firstSet();

        C_SaveLoad.toSaveGame(false, false);

        SceneManager.LoadScene("Scene_null");
    }
    #endregion
    #region 点赞
    /// <summary>
    /// 点赞，链接到Taptap
    /// </summary>
    public void click_DianZan(){
        // Opens the app's store page in the system browser.
        Application.OpenURL("https://www.taptap.com/app/70177");
    }

    #endregion

    public Image image_DamPaiHang;
    public Image pf_aTiao_DamPaiHang;
    public GameObject Content_DamPaiHang_public;
    /// <summary>
    /// True while the ranking panel is open; the one-second refresh loop keeps running only while
    /// this is set.
    /// </summary>
    bool isShowing_DamPaiHang=false;
    #region 显示伤害排行
    public void click_Show_DamPaiHang(){
        // The same button both opens and closes the panel.
        if(isShowing_DamPaiHang==false){
            isShowing_DamPaiHang=true;
            image_DamPaiHang.gameObject.SetActive(true);
            DamPaiHang_PaiXu();

            // After one second, if the panel is still open, it is closed and reopened. That
            // rebuilds the rows and schedules the next refresh, so the ranking updates every
            // second until closed.
            Timer.Wait(1,()=>{
                if(isShowing_DamPaiHang){
                    click_Close_Show_DamPaiHang();
                    click_Show_DamPaiHang();
                }
            });

        }else{
            click_Close_Show_DamPaiHang();
        }
    }

    private void DamPaiHang_PaiXu(){
        List<DamageElement> theListSoldierD=new List<DamageElement>();
        double dm_max=0;
        for(int i=0;i<C_Date.Instance.DamPaiHang_One.Count;i++){
            // Ranking entry i belongs to soldier i. DamPaiHang_Two holds whole billions and
            // DamPaiHang_One the rest, so damage is measured in billions. For example, Two=3 and
            // One=250,000,000 give 3.25 and the label "3b 250,000,000".
            theListSoldierD.Add(new DamageElement{soliderName=C_Date.Instance.Soldiers[i].Name,damage=(double)C_Date.Instance.DamPaiHang_One[i]/1000000000+C_Date.Instance.DamPaiHang_Two[i],damageString=C_Date.Instance.DamPaiHang_Two[i]>0?C_Date.Instance.DamPaiHang_Two[i]+"b "+string.Format("{0:0,0}",C_Date.Instance.DamPaiHang_One[i]):string.Format("{0:0,0}",C_Date.Instance.DamPaiHang_One[i])});
            dm_max=Math.Max(dm_max,theListSoldierD[i].damage);
        }
        // Rows are ordered by DamageElement's own comparison.
        theListSoldierD.Sort();//排序
       
        for(int j=0;j<theListSoldierD.Count;j++){
            DamageElement ele=theListSoldierD[j];
            // Ranks are 1-based positions in the sorted list.
            ele.index=j+1;
            // The bar length is on a 0 to 1000 scale, relative to the top damage; with no damage
            // yet every bar is 0.
            ele.damagePercent=dm_max>0?(float)(ele.damage/dm_max)*1000:0;

            // Rows come from SimplePool and go back to it when the panel closes, so repeated
            // refreshes reuse the same objects.
            DamageElementBehaviour pfeb=SimplePool.Spawn(pf_aTiao_DamPaiHang.gameObject).GetComponent<DamageElementBehaviour>();
            pfeb.SetData(ele);
            pfeb.transform.SetParent(Content_DamPaiHang_public.transform);
            pfeb.transform.SetAsLastSibling();
            // SetParent keeps world position by default, which can change the local scale, so the
            // scale is reset to 1.
            pfeb.GetComponent<RectTransform>().localScale=new Vector2(1,1);
        }
        // The scroll content is 20 units plus 55 per entry high; 10 entries give 570.
        Content_DamPaiHang_public.GetComponent<RectTransform>().sizeDelta=new Vector2(484,20+C_Date.Instance.DamPaiHang_One.Count*55);

    }

    public void click_Close_Show_DamPaiHang(){
        isShowing_DamPaiHang=false;
        // The child count is read once before the loop, and each child is returned to the pool by
        // index.
        int child_Pai0=Content_DamPaiHang_public.transform.childCount;
        for(int i=0;i<child_Pai0;i++){
            SimplePool.Despawn(Content_DamPaiHang_public.transform.GetChild(i).gameObject);
        }
        image_DamPaiHang.gameObject.SetActive(false);
    }
    #endregion
}
