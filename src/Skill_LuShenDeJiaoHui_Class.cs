/*
鹿战士 鹿神的教诲
鹿战士每升1级，都会传达鹿神的教诲，使其他所有士兵攻击力+0.5%。
*/

using System;

[Serializable]
public class Skill_LuShenDeJiaoHui_Class : BaseSkillClass
{
    //默认属性
    public Skill_LuShenDeJiaoHui_Class()
    {
        SkillName = "鹿神的教诲";
        SkillDescription = "鹿战士每升1级，都会传达鹿神的教诲，使其他所有士兵攻击力+0.5%。";
        UnlockLV = 50;
    }

    //50级起每次升级都会调用
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Skips the caster's own slot. Every other soldier gains 0.5% of its own ATK, truncated,
        // with a minimum of 1: ATK 1000 gives 5, while ATK 150 gives 0.75, which truncates to 0
        // and is raised to 1.
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            if (i != where)
            {
                long add = (long)(C_Date.Instance.Soldiers[i].ATK * 0.005);
                if (add < 1) add = 1;
                C_pan_Soldier.public_addATK(i, add);
            }
        }
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("鹿神的教诲:全军攻击力+0.5%"));
    }
}
