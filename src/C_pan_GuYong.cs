/*
 * Handles the gold-hire panel and the shared hire routine. click_GuYong checks and spends gold and
 * resources, then calls toGuYong. toGuYong is also used for free hires and save-load rehires. It
 * marks the soldier, sets up special skills, appends to the parallel roster lists and disables the
 * matching button. Start fills guYong_btns in guYongs order, and toGuYong later indexes it by the
 * same number.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 雇佣面板：金币雇佣的佣兵（guYongs 0..28 和 32），以及各处共用的雇佣入口 toGuYong。
/// </summary>
public class C_pan_GuYong : MonoBehaviour
{
    //雇佣按钮，下标同 guYongs（幸运草佣兵没有按钮，空着即可）
    public Button[] btn_GuYongs_public = new Button[C_Date.Solider_Count];

    void Start()
    {
        // 等 C_Client 建好本轮的 C_Date 后再登记按钮；已雇佣的按钮不可再点
        Timer.Wait(0.2f, () =>
        {
            // The list is cleared first, so a new round does not keep the previous round's
            // buttons.
            C_Date.Instance.guYong_btns.Clear();
            for (int i = 0; i < btn_GuYongs_public.Length; i++)
            {
                // Null slots are added too, which keeps each button at the same index as its
                // soldier.
                C_Date.Instance.guYong_btns.Add(btn_GuYongs_public[i]);
                if (btn_GuYongs_public[i] && i < C_Date.Instance.guYongs.Count)
                    btn_GuYongs_public[i].interactable = !C_Date.Instance.guYongs[i].isBeGuYong;
            }
        });
    }

    /// <summary>
    /// 花金币和资源雇佣
    /// </summary>
    public void click_GuYong(int who)
    {
        BaseSoldierClass x = C_Date.Instance.guYongs[who];
        if (x.isBeGuYong)
            return;
        bool goldOK = C_Date.Instance.Gold >= x.costGold_GuYong;
        // A resource type of 6 or above has no resource cost. Types 0 to 5 index ZiYuans and match
        // returnTheZiYuanName.
        bool ziYuanOK = x.ziYuan >= 6 || C_Date.Instance.ZiYuans[x.ziYuan] >= x.costZiYuan_GuYong;
        if (!goldOK || !ziYuanOK)
        {
            // Shortfalls are combined into one message. If both are short and the type is 1, the
            // text is "金币 钢铁不足。".
            string text = "";
            if (!goldOK)
                text += "金币 ";
            if (!ziYuanOK)
                text += returnTheZiYuanName(x.ziYuan);
            text += "不足。";
            C_Client.show_littleNews(text);
            return;
        }
        C_Client.cost_Gold(x.costGold_GuYong);
        if (x.ziYuan < 6)
            C_pan_ZiYuan.changeZiYuan(x.ziYuan, -1L * x.costZiYuan_GuYong);
        toGuYong(who);
    }

    /// <summary>
    /// 免费雇佣 guYongs[who]（商店、幸运雇佣、读档都走这里）
    /// </summary>
    public static void toGuYong(int who)
    {
        BaseSoldierClass x = C_Date.Instance.guYongs[who];
        // A second call for the same soldier does nothing, so repeated load entries cannot add it
        // twice.
        if (x.isBeGuYong)
            return;
        x.isBeGuYong = true;
        // Only guYongs[38] gets a random skill pair, which goes in Skills[1] and Skills[2].
        if (who == 38)
            setYuanGuHuoNiaoSkills(x);
        // 进化过的第四技能跟着兵走
        C_JinHua.loadJinHuaSkill(who);

        // These four lists grow together, so every roster position also has ranking slots.
        C_Date.Instance.Soldiers.Add(x);
        C_Date.Instance.whichHaveGuYong.Add(who);
        C_Date.Instance.DamPaiHang_One.Add(0);
        C_Date.Instance.DamPaiHang_Two.Add(0);
        //加一行，开始攻击，检查开局技能
        C_pan_Soldier.addSoldier(x);
        if (who < C_Date.Instance.guYong_btns.Count && C_Date.Instance.guYong_btns[who])
            C_Date.Instance.guYong_btns[who].interactable = false;
        // Count - 1 is the Soldiers position of the soldier just added.
        C_SpellSkill.toCheckSkill_WhenGuYong(C_Date.Instance.Soldiers.Count - 1);
    }

    /// <summary>
    /// 远古火鸟：从8个技能里随机2个不同的，存在 whatSkill_YuanGuHuoNiao_1/2。
    /// 两个数相同（新的C_Date里都是0）就重抽；读档时已恢复了存的两个数，照用。
    /// </summary>
    private static void setYuanGuHuoNiaoSkills(BaseSoldierClass x)
    {
        if (C_Date.Instance.whatSkill_YuanGuHuoNiao_1 == C_Date.Instance.whatSkill_YuanGuHuoNiao_2)
        {
            // Drawing b from seven values and shifting it past a gives two different, uniformly
            // chosen indexes. For example, a=3: b=3 becomes 4, and b=2 stays 2.
            int a = Random.Range(0, 8);
            int b = Random.Range(0, 7);
            if (b >= a)
                b++;
            C_Date.Instance.whatSkill_YuanGuHuoNiao_1 = a;
            C_Date.Instance.whatSkill_YuanGuHuoNiao_2 = b;
        }
        BaseSkillClass s1 = huoNiaoSkill(C_Date.Instance.whatSkill_YuanGuHuoNiao_1);
        BaseSkillClass s2 = huoNiaoSkill(C_Date.Instance.whatSkill_YuanGuHuoNiao_2);
        //按解锁等级排
        if (s1.UnlockLV > s2.UnlockLV)
        {
            BaseSkillClass t = s1;
            s1 = s2;
            s2 = t;
        }
        x.Skills[1] = s1;
        x.Skills[2] = s2;
    }

    private static BaseSkillClass huoNiaoSkill(int x)
    {
        switch (x)
        {
            case 0: return new Skill_HuoYanBengFa_Class();
            case 1: return new Skill_LieYanShu_Class();
            case 2: return new Skill_YuJin_Class();
            case 3: return new Skill_ShiYan_Class();
            case 4: return new Skill_YanJian_Class();
            case 5: return new Skill_JiDong_Class();
            case 6: return new Skill_LianZhan_Class();
            // The default case covers index 7 and any stored value outside 0..7.
            default: return new Skill_KuangBaoJueXing_Class();
        }
    }

    private static string returnTheZiYuanName(int x)
    {
        string result = "";
        switch (x)
        {
            case 0: result = "面包"; break;
            case 1: result = "钢铁"; break;
            case 2: result = "冰霜"; break;
            case 3: result = "烈焰"; break;
            case 4: result = "魔能"; break;
            case 5: result = "神圣"; break;
        }
        return result;
    }
}
