/*
神圣加持
每30秒，为全军加持神圣之力，所有士兵攻击力+(等级*攻击力等级)。
*/

using System;

[Serializable]
public class Skill_ShenShengJiaChi_Class : BaseSkillClass
{
    //默认属性
    public Skill_ShenShengJiaChi_Class()
    {
        SkillName = "神圣加持";
        SkillDescription = "每30秒，为全军加持神圣之力，所有士兵攻击力+(等级*攻击力等级)。";
        UnlockLV = 0;
    }

    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        // Ticks every 30 * CDMin_CanShu seconds. With ifNewSkill false the chain runs forever.
        // With true, each tick first checks that Skills[3] still holds 神圣加持, so a replaced slot
        // ends the chain.
        Timer.Wait(30 * C_Date.Instance.CDMin_CanShu, new TimerHandle(() =>
        {
            if (!ifNewSkill)
            {
                // Flat gain, so it cannot compound: LV 20 with AddATK_LV 30 gives 600.
                long add = (long)who.LV * who.AddATK_LV;
                JiaChi(where, add);

                SkillEffect(who, where, false);

                // The repeat reuses add, so LV 20 and AddATK_LV 30 give every soldier a second
                // 600.
                if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, new TimerHandle(() =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        JiaChi(where, add);
                    }));
                }
            }
            else if (who.Skills[3] != null && who.Skills[3].SkillName == "神圣加持")
            {
                // This is the same gain as the other branch, using LV and AddATK_LV read at this
                // tick. LV is widened to long before the multiply.
                long add = (long)who.LV * who.AddATK_LV;
                JiaChi(where, add);

                SkillEffect(who, where, true);

                if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, new TimerHandle(() =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        JiaChi(where, add);
                    }));
                }
            }
        }));
    }

    private static void JiaChi(int where, long add)
    {
        // Every soldier, the caster included, gets the same flat add.
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            C_pan_Soldier.public_addATK(i, add);
        }
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("神圣加持:全军攻击力+") + add);
    }
}
