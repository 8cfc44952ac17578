/*
雪原之女 冰摄
冰，呼之欲出。每次攻击后，获得1+x/12的攻击力提升
*/

using System;
using UnityEngine;

[Serializable]
public class Skill_BingShe_Class : BaseSkillClass
{
    //默认属性
    public Skill_BingShe_Class()
    {
        SkillName = "冰摄";
        SkillDescription = "冰之女儿每次攻击后，获得(1+等级/12)攻击力。";
        UnlockLV = 0;
    }




    //每次攻击后调用，传入该士兵类和位置
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Integer division steps the bonus every 12 levels: LV 11 gives 1, LV 12 gives 2 and LV 30
        // gives 3. The shown text uses the same value.
        int att = 1 + who.LV / 12;

        C_pan_Soldier.public_addATK(where, att);

        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("冰摄:攻击力+") + att);
    }
}
