/*
天界长老 惩戒
每当1个士兵攻击时，有x（等级超过35的天界长老能够做到，不计入等级，和技能。）概率发动对BOSS的惩戒，造成1次自己攻击力的伤害。
*/

using System;
using UnityEngine;

[Serializable]
public class Skill_ChengJie_Class : BaseSkillClass
{
    //默认属性
    public Skill_ChengJie_Class()
    {
        SkillName = "惩戒";
        SkillDescription = "每当一个士兵攻击时，惩戒天使都有4%概率发动惩戒，对BOSS造成(该士兵攻击力)点伤害。";
        UnlockLV = 35;
    }




    //天使每次攻击后调用，传入士兵类和位置
    //只有35等以上时才起效
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // The name is added to commonSkills only when called at LV exactly 35.
        if (who.LV == 35)
        {
            C_Date.Instance.commonSkills.Add("惩戒");
        }
    }


    /// <summary>
    /// Range(1, 101) yields 1..100, so a GaiLv_CanShu of 1 passes on 4 of 100 rolls and 2 passes on
    /// 8. The damage is the passed soldier's ATK. The text appears at the first soldier named 惩戒天使;
    /// with none, damage still lands but no text is shown.
    /// </summary>
    public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
    {
        if (UnityEngine.Random.Range(1, 101) <= 4 * C_Date.Instance.GaiLv_CanShu)    //概率触发
        {
            long a = who.ATK;

            C_Client.change_Both(a, where);
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].Name == "惩戒天使")
                {
                    C_Client.show_SkillTxt(i, LanguageUtils.GetTranslation("惩戒:") + "<color=#ff0000>" + a + "</color>");
                    break;
                }
            }
        }
    }


}
