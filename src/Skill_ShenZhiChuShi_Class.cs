/*
厨子战士 神之厨师
厨艺通神：面包坊生产间隔-1，所有资源产量+15%。
*/

using System;

[Serializable]
public class Skill_ShenZhiChuShi_Class : BaseSkillClass
{
    //默认属性
    public Skill_ShenZhiChuShi_Class()
    {
        SkillName = "神之厨师";
        SkillDescription = "厨艺通神：面包坊生产间隔-1，所有资源产量+15%。";
        UnlockLV = 50;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Floored at 1: an interval of 0 would make the production timer fire every frame.
        if (C_Date.Instance.ProduceCD[0] > 1)
        {
            C_Date.Instance.ProduceCD[0]--;  //0面包坊
        }
        C_Date.Instance.ZiYuan_CanShu += 0.15f;
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("神之厨师:面包坊生产间隔-1，资源产量+15%"));
    }
}
