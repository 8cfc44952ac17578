/// <summary>
/// Every 8 seconds, scaled by CDMin_CanShu, grants a random amount of gold tied to attack level,
/// then reschedules itself. With ifNewSkill true, the chain stops once Skills[3] has a different
/// name.
/// </summary>
public class Skill_LianJin_Class : BaseSkillClass
{
	public Skill_LianJin_Class()
	{
		SkillName = "炼金";
		SkillDescription = "每8秒随机获得(攻击力等级*22500~攻击力等级*32500)金币。";
		UnlockLV = 20;
	}

	public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
	{
		Timer.Wait(8f * C_Date.Instance.CDMin_CanShu, delegate
		{
			if (!ifNewSkill)
			{
				// The int Range excludes its upper bound, so the +1 makes the top value reachable.
				// At AddATK_LV 4, the result is 90000 to 130000 inclusive.
				long gold = UnityEngine.Random.Range(who.AddATK_LV * 22500, who.AddATK_LV * 32500 + 1);
				// The multiplier is 1 below level 70 and 2 from 70 to 139, so the level-4 range
				// doubles to 180000–260000 at LV 70.
				gold *= 1 + who.LV / 70;
				C_Client.add_Gold(gold);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("炼金:金币+") + gold);
				Skill_LianJin_Class.SkillEffect(who, where, false);
				// On a repeat, the same rolled amount is paid again 0.1 seconds later; it is not
				// rolled again.
				if (100 + UnityEngine.Random.Range(0, 100) < 100f * C_Date.Instance.GaiLv_SpellAgain)
				{
					Timer.Wait(0.1, delegate
					{
						C_Client.show_SkillTxt(where, "再次施法！");
						C_Client.add_Gold(gold);
						C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("炼金:金币+") + gold);
					});
				}
			}
			else if (who.Skills[3].SkillName == "炼金")
			{
				long gold = UnityEngine.Random.Range(who.AddATK_LV * 22500, who.AddATK_LV * 32500 + 1);
				gold *= 1 + who.LV / 70;
				C_Client.add_Gold(gold);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("炼金:金币+") + gold);
				Skill_LianJin_Class.SkillEffect(who, where, true);
				if (100 + UnityEngine.Random.Range(0, 100) < 100f * C_Date.Instance.GaiLv_SpellAgain)
				{
					Timer.Wait(0.1, delegate
					{
						C_Client.show_SkillTxt(where, "再次施法！");
						C_Client.add_Gold(gold);
						C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("炼金:金币+") + gold);
					});
				}
			}
		});
	}
}
