/*

神圣教会 成长I
每次攻击，增加你的点击攻击力，每满15级，增加量提升。
*/

using System;

[Serializable]
public class Skill_ChengZhangOne_Class : BaseSkillClass
{
    //默认属性
    public Skill_ChengZhangOne_Class()
    {
        SkillName = "成长I";
        SkillDescription = "攻击力等级每升1级，点击伤害增加。（等级每15级，增加量增加）";
        UnlockLV = 0;
    }




    //老兵她自己每次攻击后调用
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // The gain is 1 + (LV/15)² × 2 with integer division: LV 29 gives 3 and LV 45 gives 19.
        // The sum is taken as long so it cannot wrap before it is compared with int.MaxValue.
        if ((long)C_Date.Instance.ATK_u + (1 + who.LV / 15 * (who.LV / 15) * 2) < 2147483647)    //防爆
        {
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("成长I:点击伤害+") + (1 + who.LV / 15 * (who.LV / 15) * 2));
            C_Date.Instance.ATK_u += 1 + who.LV / 15 * (who.LV / 15) * 2;
        }
        else
        {
            // Past the limit, ATK_u is pinned at 2147483646 and no gain is shown.
            C_Date.Instance.ATK_u = 2147483646;
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("点击伤害不能再高了!"));
        }
    }
}
