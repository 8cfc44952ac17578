/*
力量涌现
体内力量涌现，自身攻击力翻倍。
*/

using System;

[Serializable]
public class Skill_LiLiangYongXian_Class : BaseSkillClass
{
    //默认属性
    public Skill_LiLiangYongXian_Class()
    {
        SkillName = "力量涌现";
        SkillDescription = "体内力量涌现，自身攻击力翻倍。";
        UnlockLV = 60;
    }

    //升级时调用一次；public_addATK 会在9e18封顶
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // The increase equals the current ATK, so each call doubles it: 500 becomes 1000, and a
        // second call makes 2000.
        C_pan_Soldier.public_addATK(where, who.ATK);
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("力量涌现:攻击力翻倍!"));
    }
}
