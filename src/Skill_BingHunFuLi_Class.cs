/*
万霜之母 冰魂附力
你的小人冰魂使，将能感知通过新得到冰霜。冰霜之屋每生产1冰霜，冰魂使就获得2倍冰霜生产量的攻击力的提升。
*/

using System;
using UnityEngine;

[Serializable]
public class Skill_BingHunFuLi_Class : BaseSkillClass
{
    //默认属性
    public Skill_BingHunFuLi_Class()
    {
        SkillName = "冰魂附力";
        SkillDescription = "每当有新生冰霜时，冰魂可以吸收其中的力量。冰霜之屋生产冰霜时，小人冰魂使获得(生产量*2)点攻击力。";
        UnlockLV = 25;
    }




    //每次攻击后调用，传入该士兵类和位置
    //获得25等时起效
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // The name is added to commonSkills only at LV exactly 25; attacks at other levels change
        // nothing.
        if (who.LV == 25)
        {
            C_Date.Instance.commonSkills.Add("冰魂附力");
        }
    }


    /// <summary>
    /// Reacts only to frost, index 2. It gives twice the gained amount to the first soldier named
    /// 小人冰魂使 and then stops searching, so how = 40 gives +80 ATK. With no such soldier, nothing
    /// happens.
    /// </summary>
    public static void SkillEffect_commonSkill(int whichZiYuan, long how)
    {
        //0面包 1钢铁 2冰霜 3烈焰 4魔能 5神圣

        if (whichZiYuan == 2)   //获得冰霜
        {
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].Name == "小人冰魂使")
                {
                    long b = how * 2;
                    C_pan_Soldier.public_addATK(i, b);

                    C_Client.show_SkillTxt(i, LanguageUtils.GetTranslation("冰魂附力:攻击力+") + b);
                    break;
                }
            }
        }
    }

}
