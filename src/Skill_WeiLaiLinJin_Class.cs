/*
时之魔神 未来临今
让未来提前到来：所有佣兵的技能冷却时间缩减15%。
*/

using System;

[Serializable]
public class Skill_WeiLaiLinJin_Class : BaseSkillClass
{
    //默认属性
    public Skill_WeiLaiLinJin_Class()
    {
        SkillName = "未来临今";
        SkillDescription = "让未来提前到来：所有佣兵的技能冷却时间缩减15%（与巫之道共用最高70%的上限）。";
        UnlockLV = 50;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Subtracts 0.15 from the shared multiplier. The floor below then applies: 0.4 - 0.15 =
        // 0.25 is raised back to 0.3.
        C_Date.Instance.CDMin_CanShu -= 0.15f;
        // Same 0.3 floor as 巫之道, so the two share the 70% cap.
        if ((float)C_Date.Instance.CDMin_CanShu < 0.3f)
        {
            C_Date.Instance.CDMin_CanShu = 0.3f;
        }
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("未来临今:所有佣兵的技能冷却时间降低15%"));
    }
}
