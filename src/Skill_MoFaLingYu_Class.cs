/*
魔法领域
展开魔法领域，所有佣兵的技能伤害+20%。
*/

using System;

[Serializable]
public class Skill_MoFaLingYu_Class : BaseSkillClass
{
    //默认属性
    public Skill_MoFaLingYu_Class()
    {
        SkillName = "魔法领域";
        SkillDescription = "展开魔法领域，所有佣兵的技能伤害+20%。";
        UnlockLV = 30;
    }

    //只调用一次（HaveFaDong），所以不会叠加
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Skill_CanShu is the damage multiplier the damage skills read, so raising it from 1.0 to
        // 1.2 turns a 5000 hit into 6000. Each call adds another 0.2.
        C_Date.Instance.Skill_CanShu += 0.2f;
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("魔法领域:所有佣兵的技能伤害+20%"));
    }
}
