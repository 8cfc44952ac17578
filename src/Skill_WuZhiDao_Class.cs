/*
 * A skill whose effect lowers the shared cooldown multiplier C_Date.CDMin_CanShu by 0.02 per call
 * and clamps it at 0.3.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Skill_WuZhiDao_Class : BaseSkillClass
{
    public Skill_WuZhiDao_Class()
    {
        this.SkillName = "巫之道";
        this.SkillDescription = "每升一级攻击力，所有佣兵的技能冷却时间缩减2%（最高缩减70%）";
        this.UnlockLV = 0;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        C_Date instance = C_Date.Instance;
        instance.CDMin_CanShu -= 0.02f;
        // The clamp keeps cooldowns at no less than 30% of base, so from 1.0 the floor is reached
        // after 35 calls.
        if ((float)C_Date.Instance.CDMin_CanShu < 0.3f)
        {
            C_Date.Instance.CDMin_CanShu = 0.3f;
        }
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("所有佣兵的技能冷却时间降低2%"));
    }
}
