/*
0、初级士兵 均衡之力 
传授经验
你已经变成战场老司机！不时地向别人传授经验！每过60秒，使全体其他士兵攻击力+初级士兵攻击力的1%。
*/

using System;

[Serializable]
public class Skill_ChuanShouJingYan_Class : BaseSkillClass
{
    //默认属性
    public Skill_ChuanShouJingYan_Class()
    {
        SkillName = "传授经验";
        SkillDescription = "初级士兵已变成战场老司机！不时地向别人传授经验！每过60秒，使全体其他士兵攻击力+(初级士兵攻击力*1%)。";
        UnlockLV = 150;
    }




    /// <summary>
    /// Arms a timer of 60 × CDMin_CanShu seconds. Each firing grants the bonus and calls this
    /// method again, so one call starts a cycle that has no stop check.
    /// </summary>
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        Timer.Wait(60 * C_Date.Instance.CDMin_CanShu, new TimerHandle(() =>
        {
            // The bonus is 1% of the caster's ATK at firing time, truncated: ATK 250 gives 2, and
            // ATK below 100 gives 0. Soldiers named 初级士兵 get nothing.
            long att = (long)(who.ATK * 0.01);

            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].Name != "初级士兵")
                {
                    C_pan_Soldier.public_addATK(i, att);
                }
            }

            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("传授经验:全军攻击力+") + att);

            SkillEffect(who, where);

            // The roll passes when 100 + r < 100 × GaiLv_SpellAgain, with r in 0..99. The repeat
            // fires 0.1 s later, reuses the same att and does not rearm the timer.
            if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
            {
                Timer.Wait(0.1, new TimerHandle(() =>
                {
                    C_Client.show_SkillTxt(where, "再次施法！");
                    for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                    {
                        if (C_Date.Instance.Soldiers[i].Name != "初级士兵")
                        {
                            C_pan_Soldier.public_addATK(i, att);
                        }
                    }

                    C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("传授经验:全军攻击力+") + att);
                }));
            }
        }));
    }
}
