/*
永冻之心
永不融化的冰之心：冰霜系佣兵攻击伤害+20%，冰霜之屋生产间隔-1。
*/

using System;

[Serializable]
public class Skill_YongDongZhiXin_Class : BaseSkillClass
{
    //默认属性
    public Skill_YongDongZhiXin_Class()
    {
        SkillName = "永冻之心";
        SkillDescription = "永不融化的冰之心：冰霜系佣兵攻击伤害+20%，冰霜之屋生产间隔-1。";
        UnlockLV = 50;
    }

    /// <summary>
    /// Adds 0.2 to the frost multiplier ATK_CanShu[2] and lowers the frost production interval
    /// ProduceCD[2] by one. The interval never goes below 1, so an interval of 1 stays 1, and each
    /// call stacks another 0.2.
    /// </summary>
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        C_Date.Instance.ATK_CanShu[2] += 0.2;  //2冰霜
        if (C_Date.Instance.ProduceCD[2] > 1)
        {
            C_Date.Instance.ProduceCD[2]--;
        }
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("永冻之心:冰霜系佣兵攻击伤害+20%，冰霜之屋生产间隔-1"));
    }
}
