/// <summary>
/// On-attack skill: on a 20% base chance scaled by GaiLv_CanShu, it computes 20% of ATK ×
/// Skill_CanShu once and hands it to Burn as three ticks.
/// </summary>
public class Skill_YuJin_Class : BaseSkillClass
{
	public Skill_YuJin_Class()
	{
		SkillName = "余烬";
		SkillDescription = "攻击时20%概率留下余烬，之后3秒内每秒造成(攻击力*20%)点伤害。";
		UnlockLV = 25;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(20f * C_Date.Instance.GaiLv_CanShu))
		{
			long damage = (long)(who.ATK * 0.2 * C_Date.Instance.Skill_CanShu * (1 + who.LV / 70));
			if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
			Burn(where, damage, 3);
		}
	}

	//持续伤害，每秒一次，不受冷却缩减影响
	private static void Burn(int where, long damage, int how)
	{
		// Each tick reschedules itself with how reduced by one. Starting at 3, ticks land at 1, 2
		// and 3 seconds, all with the damage fixed at the trigger.
		Timer.Wait(1, new TimerHandle(() =>
		{
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("余烬:") + "<color=#ff0000>" + damage + "</color>");
			how--;
			if (how > 0)
			{
				Burn(where, damage, how);
			}
		}));
	}
}
