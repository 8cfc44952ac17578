/*
 * Runs the per-attack effects of the four owned items that give no standing bonus, numbers 7, 8, 9
 * and 15 in C_Date.Instance.ShengQis. toCheckShengQiSkill_Attack takes the attacking soldier's
 * index, walks every owned item and passes that index with the item's LV to its handler. Each
 * handler rolls its own chance with UnityEngine.Random and, on success, raises the soldier's
 * attack, adds resources or gold, or deals damage through C_Client, then shows a message.
 */
using UnityEngine;
using UnityEngine.UI;

public class C_ShengQi_Skill : MonoBehaviour
{
    void Start()
    {

    }
    /// <summary>
    /// 进行圣器产生技能的“攻击型”计算
    /// 需要实时计算的counting类的在别处  比如红龙之心需要在产生batter函数里
    /// </summary>
    /// <param name="whox"></param>
    public static void toCheckShengQiSkill_Attack(int whox)
    {
        checkShengQiSkill_Attack(whox);
    }
    /// <summary>
    /// Each per-attack item rolls once per call, and items with any other number are skipped.
    /// </summary>
    private static void checkShengQiSkill_Attack(int whox)
    {
        for (int i = 0; i < C_Date.Instance.ShengQis.Count; i++)
        {
            switch (C_Date.Instance.ShengQis[i].BianHao)
            {
                case 7: ShengQiSkill_HongLongZhiXin(whox, C_Date.Instance.ShengQis[i].LV); break;
                case 8: ShengQiSkill_SheQuZhiZhua(whox, C_Date.Instance.ShengQis[i].LV); break;
                case 9: ShengQiSkill_GangLianQuanTao(whox, C_Date.Instance.ShengQis[i].LV); break;
                case 15: ShengQiSkill_HuangJinQuanZhang(whox, C_Date.Instance.ShengQis[i].LV); break;
                default: break;
            }
        }
    }

    /// <summary>
    /// 獲得圣器：红龙之心
    /// 1.增加某个佣兵的攻击力
    /// </summary>
    /// <param name="whox"></param>
    /// <param name="LVx"></param>
    private static void ShengQiSkill_HongLongZhiXin(int whox, int LVx)
    {
        // Random.Range(0, 100000) yields 0 to 99999, so values below 15 give a 0.015% chance. At
        // LV 3 the factor is 0.004 + 0.006 = 0.01, so a soldier with ATK 5000 gains 50.
        if (Random.Range(0, 100000) < 15)
        {
            long addAtk = (long)(C_Date.Instance.Soldiers[whox].ATK * (0.004 + LVx * 0.002));
            C_pan_Soldier.public_addATK(whox, addAtk);
            C_Client.show_littleNews("红龙之心使 {0} 的攻击力增加了{1}%！", "<color=#0000FF>" + C_Date.Instance.Soldiers[whox].Name + "</color>", ((0.004 + LVx * 0.002) * 100).ToString());
        }
    }

    /// <summary>
    /// 獲得圣器：摄取之爪
    /// 1.概率获得所属资源增加玩家资源(for update)
    /// </summary>
    /// <param name="whox"></param>
    /// <param name="LVx"></param>
    private static void ShengQiSkill_SheQuZhiZhua(int whox, int LVx)
    {
        // Values 0 to 9 out of 0 to 99 give a 10% chance. Only resource types 0 to 5 have a name
        // and a target, so any other type gains nothing; at LV 2 the gain is 40.
        if (Random.Range(0, 100) <= 9)
        {
            if (C_Date.Instance.Soldiers[whox].ziYuan >= 0 && C_Date.Instance.Soldiers[whox].ziYuan < 6)
            {
                int add = 20 + LVx * 10;
                C_pan_ZiYuan.changeZiYuan(C_Date.Instance.Soldiers[whox].ziYuan, add);
                C_Client.show_SkillTxt(whox, LanguageUtils.GetTranslation("摄取:+") + add.ToString() + LanguageUtils.GetTranslation(returnTheZiYuanName(C_Date.Instance.Soldiers[whox].ziYuan)));
            }
        }
    }
    private static string returnTheZiYuanName(int x)
    {
        string returnInt = "";
        switch (x)
        {
            case 0: returnInt = "面包"; break;
            case 1: returnInt = "钢铁"; break;
            case 2: returnInt = "冰霜"; break;
            case 3: returnInt = "烈焰"; break;
            case 4: returnInt = "魔能"; break;
            case 5: returnInt = "神圣"; break;
            default: break;
        }
        return returnInt;
    }

    /// <summary>
    /// 獲得圣器：钢炼拳套
    /// 对每个当前场上贡献攻击力（可能需要乘100）
    /// </summary>
    /// <param name="whox"></param>
    /// <param name="LVx"></param>
    private static void ShengQiSkill_GangLianQuanTao(int whox, int LVx)
    {
        // All starts at 1 and sums the ATK of every soldier with resource type 1, the attacker
        // included. For example, ATK 100 and 200 at LV 2 give (1 + 300) * 0.7 = 210.7, cut to 210;
        // a result above 9e18 or below zero is set to 9e18.
        if (C_Date.Instance.Soldiers[whox].ziYuan == 1 && Random.Range(0, 100) <= 9)//钢铁系佣兵概率触发
        {
            long All = 1;
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)//计算钢铁系佣兵贡献总和
            {
                if (C_Date.Instance.Soldiers[i].ziYuan == 1)
                {
                    All += C_Date.Instance.Soldiers[i].ATK;
                }
            }
            All = (long)((All) * (0.4 + LVx * 0.15));
            if (All > (long)(9e18) || All < 0)
                All = (long)(9e18);
            C_Client.change_Both(All, whox);
            C_Client.show_SkillTxt(whox, LanguageUtils.GetTranslation("小钢铁神拳！") + "<color=#ff0000>" + All.ToString() + "</color>");
        }
    }

    /// <summary>
    /// 獲得圣器：黄金权杖
    /// 概率增加金币
    /// </summary>
    /// <param name="whox"></param>
    /// <param name="LVx"></param>
    private static void ShengQiSkill_HuangJinQuanZhang(int whox, int LVx)
    {
        // Values 0 to 4 give a 5% chance. At LV 1 the factor is 0.5, so ATK 1000 yields 500 gold,
        // with the same 9e18 limit.
        if (Random.Range(0, 100) < 5)
        {
            long add = (long)(C_Date.Instance.Soldiers[whox].ATK * (0.35 + LVx * 0.15));
            if (add < 0 || add > (long)(9e18))
                add = (long)(9e18);
            C_Client.add_Gold(add);
            C_Client.show_SkillTxt(whox, LanguageUtils.GetTranslation("黄金权杖！金币+") + "<color=#ff0000>" + add.ToString() + "</color>");
        }
    }
}
