/*
 * Skill data only: the name, the description and unlock level 80, with no effect method.
 */
using UnityEngine;

public class Skill_XinLiu_Class : BaseSkillClass
{
    public Skill_XinLiu_Class()
    {
        this.SkillName = "心流";
        this.SkillDescription = "一刀流的触发概率增加15%。全神贯注，心无旁骛。";
        this.UnlockLV = 80;
    }
}
