/*
天使战士 天使联盟
天使战士每升1级，所有神圣系士兵攻击力+1%；神圣系士兵攻击时，有5%概率额外造成(其攻击力*50%)点伤害。
*/

using System;

[Serializable]
public class Skill_TianShiLianMeng_Class : BaseSkillClass
{
    //默认属性
    public Skill_TianShiLianMeng_Class()
    {
        SkillName = "天使联盟";
        SkillDescription = "天使战士每升1级，所有神圣系士兵攻击力+1%；神圣系士兵攻击时，有5%概率额外造成(其攻击力*50%)点伤害。";
        UnlockLV = 30;
    }

    //30级起每次升级都会调用，只在刚好30级时注册一次
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Only the call at exactly LV 30 registers, so later level-ups do not add the name again.
        if (who.LV == 30)
        {
            C_Date.Instance.commonSkills.Add("天使联盟");
        }
    }

    //每次升级：所有神圣系士兵攻击力+1%
    public static void SkillEffect_LVUp(BaseSoldierClass who, int where)
    {
        // Every holy soldier counts, the caster too if it is holy. Each gains 1% of its own ATK by
        // integer division, with a minimum of 1: ATK 250 gives 2.
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            if (C_Date.Instance.Soldiers[i].ziYuan == 5)  //5神圣
            {
                long add = C_Date.Instance.Soldiers[i].ATK / 100;
                if (add < 1) add = 1;
                C_pan_Soldier.public_addATK(i, add);
            }
        }
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("天使联盟:神圣系士兵攻击力+1%"));
    }

    //任意士兵攻击时调用
    public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
    {
        // Checks the attacker's own ziYuan, not that of the soldier that registered the skill. At
        // GaiLv_CanShu 1 the roll passes 5 times in 100.
        if (who.ziYuan == 5 && UnityEngine.Random.Range(1, 100 + 1) <= (int)(5f * C_Date.Instance.GaiLv_CanShu))
        {
            // ATK 1000 and Skill_CanShu 1.2 give 600.
            long d = (long)(who.ATK * 0.5 * C_Date.Instance.Skill_CanShu);
            if (d > 9000000000000000000 || d < 0) d = 9000000000000000000;

            C_Client.change_Both(d, where);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("天使联盟:") + "<color=#ff0000>" + d + "</color>");
        }
    }
}
