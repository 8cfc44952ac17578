/*
雪原之女 冰女
黑森林训练出来的冰女军团，让其拥有超越寻常的纯粹体质，变得特别有挑战性，升级士兵不花费任何金币。使用攻击获得冰霜资源，不受法则限制。
*/

using System;
using UnityEngine;

[Serializable]
public class Skill_BingNv_Class : BaseSkillClass
{
    //默认属性
    public Skill_BingNv_Class()
    {
        SkillName = "冰女";
        SkillDescription = "冰女拥有纯粹体质，升级时不需要金币。同时，每次攻击后，获得(1+等级/20)冰霜。";
        UnlockLV = 0;
    }




    //每次攻击后调用，传入该士兵类和位置
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Integer division steps the amount every 20 levels: LV 0–19 gives 1, LV 20–39 gives 2 and
        // LV 45 gives 3. The frost goes to resource index 2.
        int ze = 1 + who.LV / 20;   //获得冰霜

        C_pan_ZiYuan.changeZiYuan(2, ze);
    }
}
