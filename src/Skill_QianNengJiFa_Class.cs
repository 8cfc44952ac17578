/*
潜能激发
潜能被激发！此后每次升级攻击力，攻击力的增加量翻倍。
*/

using System;

[Serializable]
public class Skill_QianNengJiFa_Class : BaseSkillClass
{
    //默认属性
    public Skill_QianNengJiFa_Class()
    {
        SkillName = "潜能激发";
        SkillDescription = "潜能被激发！此后每次升级攻击力，攻击力的增加量翻倍。";
        UnlockLV = 30;
    }

    //升级时调用一次
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        long n = who.AddHowATK + who.AddHowATK;
        // A wrapped sum goes negative, so it is capped like an oversized one.
        if (n >= 9000000000000000000 || n < 0) n = 9000000000000000000;
        who.AddHowATK = n;

        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("潜能激发:攻击力增加量翻倍!"));
    }
}
