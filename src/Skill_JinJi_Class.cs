/// <summary>
/// Adds gold equal to ATK once per attack interval, timed by AttCD × CDMin_CanShu, and reschedules
/// itself after each payout.
/// </summary>
public class Skill_JinJi_Class : BaseSkillClass
{
	public Skill_JinJi_Class()
	{
		SkillName = "金鸡";
		SkillDescription = "每隔(攻击力间隔)秒，产生等于(攻击力值)的金币。";
		UnlockLV = 0;
	}

	public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
	{
		// AttCD is read again each time the next wait is scheduled, so interval cuts take effect
		// on the following tick.
		Timer.Wait(who.AttCD * (float)C_Date.Instance.CDMin_CanShu, delegate
		{
			if (!ifNewSkill)
			{
				long gold = who.ATK;
				C_Client.add_Gold(gold);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("金鸡:金币+") + gold);
				Skill_JinJi_Class.SkillEffect(who, where, false);
			}
			else if (who.Skills[3].SkillName == "金鸡")
			{
				long gold = who.ATK;
				C_Client.add_Gold(gold);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("金鸡:金币+") + gold);
				Skill_JinJi_Class.SkillEffect(who, where, true);
			}
		});
	}
}
