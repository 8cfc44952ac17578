/*
魔之颤抖
每20秒，魔力颤抖一次，造成(攻击力*5)点伤害；攻击时还有3%概率引发一次颤抖。
*/

using System;

[Serializable]
public class Skill_MoZhiChanDou_Class : BaseSkillClass
{
    //默认属性
    public Skill_MoZhiChanDou_Class()
    {
        SkillName = "魔之颤抖";
        SkillDescription = "每20秒，魔力颤抖一次，造成(攻击力*5)点伤害；攻击时还有3%概率引发一次颤抖。";
        UnlockLV = 0;
    }

    //开局调用，开始20秒的计时链
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // There is no stop check: each tick schedules the next, so every call starts a separate
        // chain that keeps firing.
        Timer.Wait(20 * C_Date.Instance.CDMin_CanShu, new TimerHandle(() =>
        {
            ChanDou(who, where);

            SkillEffect(who, where);

            // A repeat has about a (GaiLv_SpellAgain - 1) * 100 percent chance, reaching 100% at 2
            // and above.
            if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
            {
                Timer.Wait(0.1, new TimerHandle(() =>
                {
                    C_Client.show_SkillTxt(where, "再次施法！");
                    ChanDou(who, where);
                }));
            }
        }));
    }

    //每次攻击时调用
    public static void SkillEffect_Attack(BaseSoldierClass who, int where)
    {
        // 3 * GaiLv_CanShu is truncated: 1.2 gives 3.6, so a 3% chance. Below 1/3 the threshold
        // becomes 0 and attacks never trigger.
        if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(3f * C_Date.Instance.GaiLv_CanShu))
        {
            ChanDou(who, where);
        }
    }

    /// <summary>
    /// Shared by the timer chain and the attack trigger; ATK and LV are read at the moment it
    /// fires.
    /// </summary>
    private static void ChanDou(BaseSoldierClass who, int where)
    {
        // ATK 1000 gives 5000, doubled from LV 70 (integer LV step).
        long d = (long)(who.ATK * 5.0 * C_Date.Instance.Skill_CanShu * (1 + who.LV / 70));
        if (d > 9000000000000000000 || d < 0) d = 9000000000000000000;

        C_Client.change_Both(d, where);
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("魔之颤抖:") + "<color=#ff0000>" + d + "</color>");
    }
}
