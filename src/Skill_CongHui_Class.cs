/*
聪慧
鹿战士想将自己的知识传授给其他人（凡是升级的时候，检测是否存在此技能，如有，则在升级后增加适当的属性），每次升级士兵，比其他士兵，多获得｛鹿战士的等级*2｝的攻击力。
*/

using System;

[Serializable]
public class Skill_CongHui_Class : BaseSkillClass
{
    //默认属性
    public Skill_CongHui_Class()
    {
        SkillName = "聪慧";
        SkillDescription = "所有士兵升级时，都可以得到鹿战士指导，额外获得攻击力。(额外攻击力=鹿战士等级*2)";
        UnlockLV = 15;
    }




    //每次攻击后调用，传入该士兵类和位置
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // The name is added to commonSkills only when called at LV exactly 15.
        if (who.LV == 15)
        {
            C_Date.Instance.commonSkills.Add("聪慧");
        }
    }

    /// <summary>
    /// Gives the passed soldier twice the level of the first 鹿战士 found, so level 20 gives +40. A
    /// soldier itself named 鹿战士 is skipped. With no 鹿战士, how stays 0, and +0 is still added and
    /// shown.
    /// </summary>
    public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
    {

        if(who.Name != "鹿战士")
        {
            int how = 0;
            for(int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].Name == "鹿战士")
                {
                    how = C_Date.Instance.Soldiers[i].LV * 2;
                    break;
                }
            }

            C_pan_Soldier.public_addATK(where, how);

            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("鹿战士的聪慧指导:攻击力+") + how);
        }
    }
}
