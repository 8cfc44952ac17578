/*
赤恶鬼将 八岐
每60秒，发动一次8连攻击。
*/

using System;
using UnityEngine;

[Serializable]
public class Skill_BaQi_Class : BaseSkillClass
{
    //默认属性
    public Skill_BaQi_Class()
    {
        SkillName = "八岐";
        SkillDescription = "每60秒，发动一次8连攻击。";
        UnlockLV = 0;
    }

    /// <summary>
    /// Each call arms one timer of 60 × CDMin_CanShu seconds; when it fires, an 8-hit volley runs
    /// and the method calls itself again, so the cycle keeps rearming. With ifNewSkill false
    /// nothing ever stops it. With ifNewSkill true, each tick first checks slot 3.
    /// </summary>
    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        /*
         * 原理就是使用计时器
         * 每60秒触发一次这个方法
         * 判断!ifNewSkill：如果技能是老技能，继续往下执行
         * BaQi(who, where, 8);： where的士兵发动8连击
         * SkillEffect(who, where, false);：再次使用计时器
         * 
         * 触发的时候再判断是否可以再次施法 概率判断
         * 如果再次施法，0.1秒后再发动一次8连击
         * ifNewSkill为真时，先判断八岐是否在技能三栏
         * 后续全部和一开始相同
         */
        Timer.Wait(60 * C_Date.Instance.CDMin_CanShu, new TimerHandle(delegate
        {
            if (!ifNewSkill)    //首次判断
            {
                BaQi(who, where, 8);
                // The timer is rearmed before the spell-again roll, so the next tick is scheduled
                // whatever the roll gives.
                SkillEffect(who, where, false);

                //再次使用技能判定
                if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    // The roll passes when 100 + r < 100 × GaiLv_SpellAgain, with r in 0..99. A
                    // factor of 1 never passes, and 1.5 passes for r 0..49. The extra volley
                    // starts 0.1 s later and does not rearm the timer.
                    Timer.Wait(0.1, new TimerHandle(() =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        BaQi(who, where, 8);
                    }));
                }
            }
            else
            {
                // Once slot 3 holds a skill not named 八岐, this tick does nothing and no timer is
                // armed, so the chain ends.
                if(who.Skills[3].SkillName == "八岐")
                {
                    BaQi(who, where, 8);
                    SkillEffect(who, where, true);

                    //再次使用技能判定
                    if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                    {
                        Timer.Wait(0.1, new TimerHandle(() =>
                        {
                            C_Client.show_SkillTxt(where, "再次施法！");
                            BaQi(who, where, 8);
                        }));
                    }
                }
            }
        }));
    }


    /*
     * 八岐技能原理：
     * each次攻击，从上一次攻击结束 0.1秒后 开始
     */
    private static void BaQi(BaseSoldierClass who, int where, int how)
    {
        // Each call deals one hit, counts how down and schedules the next hit 0.1 s later. With
        // how = 8, the hits land at 0, 0.1, … 0.7 s.
        C_Server.oneAttack(where);

        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("八岐") + " " + who.ATK);

        how--;
        if (how > 0)
        {
            Timer.Wait(0.1f, new TimerHandle(() =>
            {
                BaQi(who, where, how);
            }));
        }
    }
}
