/*
万霜之母 冰封世界
以世界的冰封为代价，减少所有士兵攻击间隔0.5秒，该技能不叠加。
*/

using System;
using UnityEngine;

[Serializable]
public class Skill_BingFengShiJie_Class : BaseSkillClass
{
    //默认属性
    public Skill_BingFengShiJie_Class()
    {
        SkillName = "冰封世界";
        SkillDescription = "当前所有士兵的攻击间隔-0.5。";
        UnlockLV = 50;
    }




    //每次攻击后调用，传入该士兵类和位置
    //只有50等时触发，升级降级均不改
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // This runs only when LV equals exactly 50 at the time of the call; at any other level the
        // method does nothing.
        if (who.LV == 50)
        {
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                // AttCD is floored at 0.02. A value of 0.3 would drop to -0.2, so it becomes 0.02
                // instead, while 1.25 simply becomes 0.75.
                if (C_Date.Instance.Soldiers[i].AttCD - 0.5 < 0.02)
                {
                    C_Date.Instance.Soldiers[i].AttCD = 0.02;
                    C_Date.Instance.Soldiers[i].AttCD = theFourLittleNum(C_Date.Instance.Soldiers[i].AttCD);
                }
                else
                {
                    C_Date.Instance.Soldiers[i].AttCD -= 0.5;
                    C_Date.Instance.Soldiers[i].AttCD = theFourLittleNum(C_Date.Instance.Soldiers[i].AttCD);
                }

                // Each soldier's display is refreshed right after its AttCD changes.
                C_pan_Soldier.showSoldierDate(i);
            }

            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("冰封世界:当前所有士兵的攻击间隔-0.5!"));
        }
    }


    /// <summary>
    /// Truncates toward zero at four decimals, so 0.75009 becomes (int)7500.9 × 0.0001 = 0.75. The
    /// result may still carry binary rounding.
    /// </summary>
    private static double theFourLittleNum(double anum)
    {
        return (int)(anum * 10000) * 0.0001;
    }

}
