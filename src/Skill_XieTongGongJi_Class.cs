/*
协同攻击
每当一个士兵攻击时，有3%概率让它身旁的士兵协同攻击一次。
*/

using System;

[Serializable]
public class Skill_XieTongGongJi_Class : BaseSkillClass
{
    //默认属性
    public Skill_XieTongGongJi_Class()
    {
        SkillName = "协同攻击";
        SkillDescription = "每当一个士兵攻击时，有3%概率让它身旁的士兵协同攻击一次。";
        UnlockLV = 25;
    }

    //升级到25级时注册统帅技能
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Registers only on the call made at exactly LV 25. Calls at any other level add nothing.
        if (who.LV == 25)
        {
            C_Date.Instance.commonSkills.Add("协同攻击");
        }
    }

    //任意士兵攻击时调用
    public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
    {
        int count = C_Date.Instance.Soldiers.Count;
        // At least two soldiers are needed, otherwise the wrap would pick the attacker itself. The
        // roll is 1..100 against 3 × GaiLv_CanShu.
        if (count >= 2 && UnityEngine.Random.Range(1, 100 + 1) <= (int)(3f * C_Date.Instance.GaiLv_CanShu))
        {
            // The next soldier in the row, wrapping to the first; its attack may chain again.
            int n = (where + 1) % count;
            C_Server.oneAttack(n);
            C_Client.show_SkillTxt(n, LanguageUtils.GetTranslation("协同攻击！"));
        }
    }
}
