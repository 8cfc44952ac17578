/*
魔创
每20秒，以魔力改造一名随机的其他士兵，使其攻击力+(自身攻击力*5%)。
*/

using System;

[Serializable]
public class Skill_MoChuang_Class : BaseSkillClass
{
    //默认属性
    public Skill_MoChuang_Class()
    {
        SkillName = "魔创";
        SkillDescription = "每20秒，以魔力改造一名随机的其他士兵，使其攻击力+(自身攻击力*5%)。";
        UnlockLV = 25;
    }

    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        // Re-arms every 20 * CDMin_CanShu seconds and schedules the next tick before running this
        // one. With ifNewSkill true the chain stops once Skills[3] no longer holds 魔创.
        Timer.Wait(20 * C_Date.Instance.CDMin_CanShu, new TimerHandle(() =>
        {
            if (!ifNewSkill)
            {
                SkillEffect(who, where, false);
                MoChuangOnce(who, where);
            }
            else if (who.Skills[3] != null && who.Skills[3].SkillName == "魔创")
            {
                SkillEffect(who, where, true);
                MoChuangOnce(who, where);
            }
        }));
    }

    //选一名其他士兵改造，再次施法时改造同一名士兵、加同样的量
    private static void MoChuangOnce(BaseSoldierClass who, int where)
    {
        int count = C_Date.Instance.Soldiers.Count;
        // Needs at least one soldier besides the owner to pick from.
        if (count < 2) return;

        // Draw from the other count-1 slots and skip over the owner, so the gain never feeds back.
        int t = UnityEngine.Random.Range(0, count - 1);
        // With count 5 and where 2, the draw is 0 to 3. A draw of 2 becomes 3 and 3 becomes 4, so
        // slots 0, 1, 3 and 4 each have a 1-in-4 chance.
        if (t >= where) t++;
        // The gain is 5% of the owner's ATK, truncated, with a minimum of 1: ATK 30 gives 1.
        long add = (long)(who.ATK * 0.05);
        if (add < 1) add = 1;
        MoChuang(t, add);

        if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
        {
            Timer.Wait(0.1, new TimerHandle(() =>
            {
                // The repeat fires 0.1 s later, so it first checks that index t is still inside
                // the soldier list.
                if (t >= C_Date.Instance.Soldiers.Count) return;
                C_Client.show_SkillTxt(where, "再次施法！");
                MoChuang(t, add);
            }));
        }
    }

    private static void MoChuang(int t, long add)
    {
        C_pan_Soldier.public_addATK(t, add);
        C_Client.show_SkillTxt(t, LanguageUtils.GetTranslation("魔创:攻击力+") + add);
    }
}
