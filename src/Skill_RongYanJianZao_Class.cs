/*
熔岩魔像 熔岩建造
熔岩魔像以熔岩筑屋，每60秒，烈焰之房等级+1。
*/

using System;

[Serializable]
public class Skill_RongYanJianZao_Class : BaseSkillClass
{
    //默认属性
    public Skill_RongYanJianZao_Class()
    {
        SkillName = "熔岩建造";
        SkillDescription = "熔岩魔像以熔岩筑屋，每60秒，烈焰之房等级+1。";
        UnlockLV = 20;
    }

    //升级时调用一次，开始60秒的计时链
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Each tick schedules the next one 60 * CDMin_CanShu seconds later with no stop check.
        // Each call therefore adds its own chain, and the level gains stack.
        Timer.Wait(60 * C_Date.Instance.CDMin_CanShu, new TimerHandle(() =>
        {
            JianZao(where);

            SkillEffect(who, where);

            // A successful repeat roll builds once more 0.1 s later, giving +2 levels on that
            // tick.
            if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
            {
                Timer.Wait(0.1, new TimerHandle(() =>
                {
                    C_Client.show_SkillTxt(where, "再次施法！");
                    JianZao(where);
                }));
            }
        }));
    }

    private static void JianZao(int where)
    {
        C_pan_ZiYuan.toBuild(3);  //3烈焰之房
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("熔岩建造:烈焰之房等级+1"));
    }
}
