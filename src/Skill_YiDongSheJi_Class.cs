
/// <summary>
/// A skill that attacks once per 20-second cycle scaled by CDMin_CanShu: each timer callback
/// attacks, schedules the next cycle and may cast again. With ifNewSkill false the cycle repeats
/// without any check; with true it repeats only while slot 3 holds this skill.
/// </summary>
public class Skill_YiDongSheJi_Class : BaseSkillClass
{
    public Skill_YiDongSheJi_Class()
    {
        this.SkillName = "移动射击";
        this.SkillDescription = "每20秒，额外攻击一次。";
        this.UnlockLV = 70;
    }

    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        // The delay is read at each scheduling, so a cooldown change applies from the next cycle;
        // a multiplier of 0.5 gives 10 seconds.
        Timer.Wait(20f * (float)C_Date.Instance.CDMin_CanShu, delegate
        {
            if (!ifNewSkill)
            {
                C_Server.oneAttack(where);
                C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("移动射击"));
                Skill_YiDongSheJi_Class.SkillEffect(who, where, false);
                // Range(0, 100) yields 0–99, so a recast needs GaiLv_SpellAgain above 1 +
                // roll/100; a roll of 20 needs more than 1.2.
                if (100 + UnityEngine.Random.Range(0, 100) < 100f * (float)C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, delegate()
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        C_Server.oneAttack(where);
                        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("移动射击"));
                    });
                    return;
                }
            }
            else if (who.Skills[3].SkillName == "移动射击")
            {
                C_Server.oneAttack(where);
                C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("移动射击"));
                Skill_YiDongSheJi_Class.SkillEffect(who, where, true);
                if (100 + UnityEngine.Random.Range(0, 100) < 100f * (float)C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, delegate()
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        C_Server.oneAttack(where);
                        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("移动射击"));
                    });
                    return;
                }
            }
        });
    }
}
