/*
食能
面包坊每生产面包时，所有面包系士兵获得(产量)点攻击力。
*/

using System;

[Serializable]
public class Skill_ShiNeng_Class : BaseSkillClass
{
    //默认属性
    public Skill_ShiNeng_Class()
    {
        SkillName = "食能";
        SkillDescription = "面包坊每生产面包时，所有面包系士兵获得(产量)点攻击力。";
        UnlockLV = 0;
    }

    //开局调用，注册统帅技能
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        C_Date.Instance.commonSkills.Add("食能");
    }

    /// <summary>
    /// Only bread output above 0 counts. Each soldier whose ziYuan is 0 gains the whole amount: 50
    /// bread with 3 bread soldiers adds 50 to each, 150 in all, with text shown at each soldier's
    /// slot.
    /// </summary>
    public static void SkillEffect_commonSkill(int whichZiYuan, long how)
    {
        //0面包 1钢铁 2冰霜 3烈焰 4魔能 5神圣
        if (whichZiYuan == 0 && how > 0)
        {
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].ziYuan == 0)
                {
                    C_pan_Soldier.public_addATK(i, how);
                    C_Client.show_SkillTxt(i, LanguageUtils.GetTranslation("食能:攻击力+") + how);
                }
            }
        }
    }
}
