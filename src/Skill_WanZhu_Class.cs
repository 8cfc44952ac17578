/*
万之恶魔 万主
万魔之主的威压：每当一个士兵升级攻击力时，额外获得(本次攻击力增加量*20%)攻击力。
*/

using System;

[Serializable]
public class Skill_WanZhu_Class : BaseSkillClass
{
    //默认属性
    public Skill_WanZhu_Class()
    {
        SkillName = "万主";
        SkillDescription = "万魔之主的威压：每当一个士兵升级攻击力时，额外获得(本次攻击力增加量*20%)攻击力。";
        UnlockLV = 40;
    }

    //升级到40级时注册统帅技能
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (who.LV == 40)
        {
            C_Date.Instance.commonSkills.Add("万主");
        }
    }

    //每个士兵升级攻击力时调用
    public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
    {
        // upATK runs this before the every-fifth-level bump, so AddHowATK is still the amount
        // just added.
        long extra = (long)(who.AddHowATK * 0.2);
        if (extra < 1) extra = 1;

        C_pan_Soldier.public_addATK(where, extra);
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("万主:攻击力+") + extra);
    }
}
