/*
妖力
每25秒，妖力爆发，造成(攻击力*(1+等级/10))点伤害。
*/

using System;

[Serializable]
public class Skill_YaoLi_Class : BaseSkillClass
{
    //默认属性
    public Skill_YaoLi_Class()
    {
        SkillName = "妖力";
        SkillDescription = "每25秒，妖力爆发，造成(攻击力*(1+等级/10))点伤害。";
        UnlockLV = 15;
    }

    /// <summary>
    /// One call starts an endless timer chain: each tick deals damage and then rearms itself by
    /// calling SkillEffect again. With ifNewSkill true, the chain goes on only while slot 3 still
    /// holds a skill named 妖力, so it stops once that slot changes.
    /// </summary>
    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        // The delay is 25 seconds times CDMin_CanShu, read when the timer is set. A factor of 0.3
        // gives 7.5 seconds, and a later change takes effect from the next cycle.
        Timer.Wait(25 * C_Date.Instance.CDMin_CanShu, new TimerHandle(() =>
        {
            if (!ifNewSkill)
            {
                long d = YaoLiDamage(who);
                YaoLi(where, d);

                // The next cycle is armed before the recast roll, so a recast never delays it.
                SkillEffect(who, where, false);

                // Range(0,100) yields 0..99, so the recast fires when 100 + r is below 100 ×
                // GaiLv_SpellAgain. At 1.5 that means r below 50, about half the time; at 1.0 or
                // less it never fires.
                if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    // The recast reuses this cycle's damage value 0.1 seconds later rather than
                    // recomputing it.
                    Timer.Wait(0.1, new TimerHandle(() =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        YaoLi(where, d);
                    }));
                }
            }
            else if (who.Skills[3] != null && who.Skills[3].SkillName == "妖力")
            {
                long d = YaoLiDamage(who);
                YaoLi(where, d);

                SkillEffect(who, where, true);

                if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, new TimerHandle(() =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        YaoLi(where, d);
                    }));
                }
            }
        }));
    }

    //已按等级成长，所以没有LV/70的加成。LV 25 时为 攻击力*3
    private static long YaoLiDamage(BaseSoldierClass who)
    {
        // LV/10 is integer division: LV 9 gives ×1 and LV 30 gives ×4.
        long d = (long)(who.ATK * (double)(1 + who.LV / 10) * C_Date.Instance.Skill_CanShu);
        if (d > 9000000000000000000 || d < 0) d = 9000000000000000000;
        return d;
    }

    private static void YaoLi(int where, long d)
    {
        C_Client.change_Both(d, where);
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("妖力:") + "<color=#ff0000>" + d + "</color>");
    }
}
