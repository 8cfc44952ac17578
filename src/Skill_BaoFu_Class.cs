/*
赤恶鬼将 饱腹 
面包资源等量提升攻击力
*/

using System;

[Serializable]
public class Skill_BaoFu_Class : BaseSkillClass
{
    //默认属性
    public Skill_BaoFu_Class()
    {
        SkillName = "饱腹";
        SkillDescription = "赤恶鬼将吃下的面包等额转化成攻击力。吃饱了，就有力气。";
        UnlockLV = 20;
    }

    //每次攻击后调用，传入该士兵类和位置
    public static void SkillEffect(BaseSoldierClass who, int where)
    {

        // The bonus is AddATK_LV × 5, capped by the bread count in ZiYuans[0]. AddATK_LV 10 with
        // 30 bread gives 30; with 80 bread it gives 50.
        long shi = C_Date.Instance.ZiYuans[0] >= who.AddATK_LV * 5 ? who.AddATK_LV * 5 : C_Date.Instance.ZiYuans[0];  //0 面包资源

        C_pan_Soldier.public_addATK(where, shi);
    }
}
