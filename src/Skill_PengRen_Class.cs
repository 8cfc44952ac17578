/*
厨子战士 烹饪
每20秒，烹饪一顿饭菜，使所有士兵攻击力+(1+等级/10)。
*/

using System;

[Serializable]
public class Skill_PengRen_Class : BaseSkillClass
{
    //默认属性
    public Skill_PengRen_Class()
    {
        SkillName = "烹饪";
        SkillDescription = "每20秒，烹饪一顿饭菜，使所有士兵攻击力+(1+等级/10)。";
        UnlockLV = 0;
    }

    //开局调用，每次调用都开始一条新的计时链
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // This chain has no stop check, so once started it keeps running.
        Timer.Wait(20 * C_Date.Instance.CDMin_CanShu, new TimerHandle(() =>
        {
            // Read at the tick: LV 25 gives 1 + 2 = 3 for every soldier.
            int add = 1 + who.LV / 10;
            PengRen(where, add);

            SkillEffect(who, where);

            // The repeat reuses add from this tick, so it grants exactly the same amount again.
            if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
            {
                Timer.Wait(0.1, new TimerHandle(() =>
                {
                    C_Client.show_SkillTxt(where, "再次施法！");
                    PengRen(where, add);
                }));
            }
        }));
    }

    private static void PengRen(int where, int add)
    {
        // Every soldier, the caster included, gains add. With 4 soldiers and add 3, the army gains
        // 12 ATK in total.
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            C_pan_Soldier.public_addATK(i, add);
        }
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("烹饪:全军攻击力+") + add);
    }
}
