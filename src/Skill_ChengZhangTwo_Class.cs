/*
神圣教会 成长II
在成长在强大，令其每次攻击，有x概率提升1点点击伤害。如果老兵升级，概率增加。
*/

using System;
using UnityEngine;

[Serializable]
public class Skill_ChengZhangTwo_Class : BaseSkillClass
{
    //默认属性
    public Skill_ChengZhangTwo_Class()
    {
        SkillName = "成长II";
        SkillDescription = "每次攻击时，有0.5%概率使点击伤害+1（每10级攻击间隔等级，使加成量+1）。";
        UnlockLV = 30;
    }




    //老兵她自己每次攻击后调用
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // The effect only applies at LV 30 or above, matching UnlockLV.
        if (who.LV >= 30)
        {
            // Range(1, 1001) yields 1..1000, so a factor of 1 passes on 5 of 1000 rolls, which is
            // 0.5%.
            if (UnityEngine.Random.Range(1, 1001) <= 5 * C_Date.Instance.GaiLv_CanShu)
            {

                // The gain rises by one per ten attack-speed levels, so costAttCD_LV 25 gives 3.
                // The long sum avoids wrapping before the int.MaxValue test; past that limit,
                // ATK_u is pinned at 2147483646.
                if ((long)C_Date.Instance.ATK_u + (1 + who.costAttCD_LV / 10) < 2147483647)    //防爆
                {
                    C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("成长II:点击伤害+") + (1 + who.costAttCD_LV / 10));
                    C_Date.Instance.ATK_u += 1 + who.costAttCD_LV / 10;
                }
                else
                {
                    C_Date.Instance.ATK_u = 2147483646;
                    C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("点击伤害不能再高了!"));
                }


            }
        }
    }
}
