/*
神圣教会 冲锋
老兵每升一对攻击级别和攻速级别，都激发了老兵的冲锋欲望。每次攻击后都有x概率发动冲锋，附加一次伤害值为31x*y/z（x为攻击等级，y为攻速等级，z为攻击间隔时间)。
*/

using System;
using UnityEngine;

[Serializable]
public class Skill_ChongFeng_Class : BaseSkillClass
{
    //默认属性
    public Skill_ChongFeng_Class()
    {
        SkillName = "冲锋";
        SkillDescription = "攻击时25%概率附加额外(31*攻击力等级*攻速等级/攻击间隔)点伤害。";
        UnlockLV = 35;
    }




    //每次攻击后调用，传入该士兵类和位置
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Range(0, 1000) tested with <= passes for 0..250, which is 251 of 1000 rolls at a factor
        // of 1.
        if (UnityEngine.Random.Range(0, 1000) <= 250 * C_Date.Instance.GaiLv_CanShu)
        {
            // With AddATK_LV 10, costAttCD_LV 4 and AttCD 0.5, the damage is 31×10×4 = 1240,
            // divided by 0.5 = 2480. From LV 70 the damage is multiplied by 1 + LV/70.
            long dang = (long)(31 * who.AddATK_LV * who.costAttCD_LV / who.AttCD);
            dang *= 1 + who.LV / 70;
            C_Client.change_Both(dang, where);

            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("冲锋:") + "<color=#ff0000>" + dang + "</color>");
        }
    }



}
