/*
4、枪手 战术威慑
传说之剑
传说之剑，她画出美丽的弧度，然后无限伤害呼之欲出。每次攻击后有1%概率发动「传说之剑」，造成（等级*9,999,999,999）点伤害。枪手满75级且拥有元传说之剑时，加上每个士兵的额外(攻击力*(枪手等级/10))点伤害，单次伤害极限9,000,000,000,000,000,000。
*/

using System;
using UnityEngine;

[Serializable]
public class Skill_ChuanShuoZhiJian_Class : BaseSkillClass
{
    //默认属性
    public Skill_ChuanShuoZhiJian_Class()
    {
        SkillName = "传说之剑";
        SkillDescription = "攻击时1%概率挥出传说之剑，造成(9999999999*等级)点伤害。";
        UnlockLV = 50;
    }




    //每次攻击后调用，传入该士兵类和位置
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Roll 0..999 with <, so 10 of 1000 at a multiplier of 1.
        if (UnityEngine.Random.Range(0, 1000) < 10 * C_Date.Instance.GaiLv_CanShu)
        {
            // LV × 9999999999 is computed in long, then scaled by Skill_CanShu through a floating
            // multiply and cast back to long.
            long you = (long)(who.LV * 9999999999 * C_Date.Instance.Skill_CanShu);


            if (who.LV >= 75)
            {
                // The extra damage needs both LV 75 or above and a skill named 元传说之剑 in slot 2.
                if (who.Skills[2] != null && who.Skills[2].SkillName == "元传说之剑")   //元技能才升效
                {
                    int xl = who.LV / 10;
                    if (xl < 1) xl = 1;
                    for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                    {
                        // Every soldier, this one included, adds ATK × LV/10; at LV 80 each
                        // soldier adds ATK × 8.
                        you += C_Date.Instance.Soldiers[i].ATK * xl;

                        // Unchecked long overflow wraps to a negative value, so both a negative
                        // sum and one above 9e18 are clamped to 9000000000000000000.
                        if (you > 9000000000000000000 || you < 0) you = 9000000000000000000;
                    }
                }
            }



            C_Client.change_Both(you, where);

            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("传说之剑！") + "<color=#ff0000>" + you + "</color>");
        }
    }



}
