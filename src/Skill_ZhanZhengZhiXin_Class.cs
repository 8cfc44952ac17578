/*
弗尔大帝 战争之心
点燃战争之心，所有佣兵攻击伤害+10%。
*/

using System;

[Serializable]
public class Skill_ZhanZhengZhiXin_Class : BaseSkillClass
{
    //默认属性
    public Skill_ZhanZhengZhiXin_Class()
    {
        SkillName = "战争之心";
        SkillDescription = "点燃战争之心，所有佣兵攻击伤害+10%。";
        UnlockLV = 50;
    }

    /// <summary>
    /// Adds 0.1 to each of the first seven ATK_CanShu entries, the per-element multipliers (1
    /// steel, 2 frost, 3 flame). Each call stacks another 0.1.
    /// </summary>
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        for (int i = 0; i < 7; i++)
        {
            C_Date.Instance.ATK_CanShu[i] += 0.1;
        }
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("战争之心:所有佣兵攻击伤害+10%"));
    }
}
