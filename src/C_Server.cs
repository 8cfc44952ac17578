/// <summary>
/// 战斗：士兵按各自的攻击间隔自动攻击BOSS。
/// </summary>
public class C_Server
{
    /// <summary>
    /// 士兵 who 每 AttCD 秒攻击一次（每次重新读 AttCD），本轮游戏结束或换了新的 C_Date（转生、重载场景）即停止
    /// </summary>
    public static void toAttack(int who)
    {
        // The C_Date captured here is compared when the timer fires, to detect a replaced
        // instance.
        C_Date date = C_Date.Instance;
        BaseSoldierClass soldier = date.Soldiers[who];
        // AttCD is read when each link is scheduled, so a changed attack interval takes effect
        // from the next attack.
        Timer.Wait(soldier.AttCD, () =>
        {
            // The chain stops if the game ended, the roster shrank, or another soldier now holds
            // this position.
            if (date != C_Date.Instance || date.isGameEnd != 0 || who >= date.Soldiers.Count || date.Soldiers[who] != soldier)
                return;
            // 先续上下一次，这次攻击出错也不会断链
            toAttack(who);
            oneAttack(who);
        });
    }

    /// <summary>
    /// 一次普攻：伤害 = ATK * 该资源系的转生伤害倍数
    /// </summary>
    public static void oneAttack(int who)
    {
        BaseSoldierClass soldier = C_Date.Instance.Soldiers[who];
        // The multiplier is chosen by the soldier's resource type.
        double d = soldier.ATK * C_Date.Instance.ATK_CanShu[soldier.ziYuan];
        long damage;
        //防止超出
        if (d > 9000000000000000000 || d < 0)
            damage = 9000000000000000000;
        else
            damage = (long)d;
        C_Client.change_Both(damage, who);

        //0：显示伤害数字，1：显示符号
        if (C_Date.Instance.showDamInSoldier == 1)
            C_Client.show_SoldierTxt(who, "⚔");
        else
            C_Client.show_SoldierTxt(who, damage.ToString());

        // Skill and relic checks run after damage and the label are applied.
        C_SpellSkill.toCheckSkill_Attack(who);
        C_SpellSkill.toCheckSkill_Attack_common(who);
        C_ShengQi_Skill.toCheckShengQiSkill_Attack(who);
    }
}
