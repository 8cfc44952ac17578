/*
精怪火术士 烈焰术
每12秒释放一次烈焰术，造成(攻击力*2+烈焰*500)点伤害。
*/

using System;

[Serializable]
public class Skill_LieYanShu_Class : BaseSkillClass
{
    //默认属性
    public Skill_LieYanShu_Class()
    {
        SkillName = "烈焰术";
        SkillDescription = "每12秒释放一次烈焰术，造成(攻击力*2+烈焰*500)点伤害。";
        UnlockLV = 10;
    }

    /// <summary>
    /// Each tick re-arms the next one 12 * CDMin_CanShu seconds later, which is 6 s when that value
    /// is 0.5. With ifNewSkill false the chain never stops. With true, each tick first checks that
    /// Skills[3] still holds 烈焰术, so replacing that slot ends the chain.
    /// </summary>
    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        Timer.Wait(12 * C_Date.Instance.CDMin_CanShu, new TimerHandle(() =>
        {
            if (!ifNewSkill)
            {
                // Damage is worked out once per tick, so the repeat cast 0.1 s later deals the
                // same amount.
                long d = LieYan(who);
                LieYanShu(where, d);

                SkillEffect(who, where, false);

                // 100 + Range(0, 100) runs from 100 to 199, so a repeat needs GaiLv_SpellAgain
                // above 1. At 1.5 the values 100 to 149 pass, which is a 50% chance.
                if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, new TimerHandle(() =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        LieYanShu(where, d);
                    }));
                }
            }
            else if (who.Skills[3] != null && who.Skills[3].SkillName == "烈焰术")
            {
                long d = LieYan(who);
                LieYanShu(where, d);

                SkillEffect(who, where, true);

                if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, new TimerHandle(() =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        LieYanShu(where, d);
                    }));
                }
            }
        }));
    }

    //伤害 = (攻击力*2 + 烈焰*500) * 技能倍数，在double里算，超过9e18就封顶
    private static long LieYan(BaseSoldierClass who)
    {
        // ATK 1000, flame 4 and Skill_CanShu 1.2 give (2000 + 2000) * 1.2 = 4800.
        long d = (long)(((double)who.ATK * 2 + (double)(long)C_Date.Instance.ZiYuans[3] * 500) * C_Date.Instance.Skill_CanShu);  //3烈焰
        if (d > 9000000000000000000 || d < 0) d = 9000000000000000000;
        return d;
    }

    private static void LieYanShu(int where, long d)
    {
        C_Client.change_Both(d, where);
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("烈焰术:") + "<color=#ff0000>" + d + "</color>");
    }
}
