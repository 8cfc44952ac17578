/*
萌萌的 元素术士 大魔爆
当场上有大魔爆时，10秒发动1次大魔爆。大魔爆造成一次极大伤害值的攻击。大魔爆为持续性伤害，不再额外单独叠加。
*/

using System;

[Serializable]
public class Skill_DaMoBao_Class : BaseSkillClass
{
    //默认属性
    public Skill_DaMoBao_Class()
    {
        SkillName = "大魔爆";
        SkillDescription = "每10秒释放一次大魔爆，造成(冰霜*1000+烈焰*1000+魔能*3000+攻击力*5)点伤害。";
        UnlockLV = 25;
    }

    //每次攻击后调用，传入该士兵类和位置
    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        // Each call arms one timer of 10 × CDMin_CanShu seconds that deals the blast and then
        // rearms itself. With ifNewSkill true, each tick first checks slot 3; once that slot isn't
        // named 大魔爆, no further timer is armed and the chain ends.
        Timer.Wait(10 * C_Date.Instance.CDMin_CanShu, new TimerHandle(() =>
        {
            if (!ifNewSkill)
            {
                // Resources are cast to long before multiplying so the products don't wrap as int.
                // Only the resource part is scaled by Skill_CanShu; ATK × 5 is added unscaled.
                // With ATK 100, frost 10, flame 0, magic 2 and a factor of 1, the damage is 500 +
                // 10000 + 6000 = 16500.
                long you = (long)(who.ATK * 5 + ((long)C_Date.Instance.ZiYuans[2] * 1000 + (long)C_Date.Instance.ZiYuans[3] * 1000 + (long)C_Date.Instance.ZiYuans[4] * 3000) * C_Date.Instance.Skill_CanShu);  //2冰霜 3烈焰 4魔能

                // Both a wrapped negative result and one above 9e18 are clamped to
                // 9000000000000000000.
                if (you > 9000000000000000000 || you < 0) you = 9000000000000000000;

                C_Client.change_Both(you, where);

                C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("大魔爆:") + "<color=#ff0000>" + you + "</color>");

                // The timer is rearmed before the spell-again roll. The repeat 0.1 s later reuses
                // the same you, so resource changes in between are ignored.
                SkillEffect(who, where, false);

                if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, new TimerHandle(() =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");

                        C_Client.change_Both(you, where);

                        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("大魔爆:") + "<color=#ff0000>" + you + "</color>");
                    }));
                }
            }
            else
            {
                // This branch repeats the computation, clamp, rearm and repeat above. It passes
                // true when rearming, so every later tick checks slot 3 again.
                if (who.Skills[3].SkillName == "大魔爆")
                {
                    long you = (long)(who.ATK * 5 + ((long)C_Date.Instance.ZiYuans[2] * 1000 + (long)C_Date.Instance.ZiYuans[3] * 1000 + (long)C_Date.Instance.ZiYuans[4] * 3000) * C_Date.Instance.Skill_CanShu);  //2冰霜 3烈焰 4魔能

                    if (you > 9000000000000000000 || you < 0) you = 9000000000000000000;

                    C_Client.change_Both(you, where);

                    C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("大魔爆:") + "<color=#ff0000>" + you + "</color>");

                    SkillEffect(who, where, true);

                    if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                    {
                        Timer.Wait(0.1, new TimerHandle(() =>
                        {
                            C_Client.show_SkillTxt(where, "再次施法！");

                            C_Client.change_Both(you, where);

                            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("大魔爆:") + "<color=#ff0000>" + you + "</color>");
                        }));
                    }
                }
            }
        }));
    }
}
