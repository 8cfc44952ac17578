/// <summary>
/// Every 9 seconds, scaled by CDMin_CanShu, deals damage at slot `where` and then schedules the
/// next hit, so a single call starts a chain that does not end on its own. With ifNewSkill true,
/// the chain stops at the first tick where who.Skills[3] no longer has this skill's name.
/// </summary>
public class Skill_DingTouChui_Class : BaseSkillClass
{
	public Skill_DingTouChui_Class()
	{
		SkillName = "钉头锤";
		SkillDescription = "每9秒，大力挥动一次钉头锤，造成等于(攻击力)的伤害。";
		UnlockLV = 23;
	}

	public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
	{
		Timer.Wait(9f * C_Date.Instance.CDMin_CanShu, delegate
		{
			if (!ifNewSkill)
			{
				long damage = (long)(who.ATK * C_Date.Instance.Skill_CanShu);
				// LV is an int, so LV / 70 drops the remainder and the multiplier is 1 below level
				// 70 and 2 from 70 to 139. For example, ATK 1000 at LV 75 with Skill_CanShu 1
				// gives 2000.
				damage *= 1 + who.LV / 70;
				C_Client.change_Both(damage, where);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("钉头锤:") + "<color=#ff0000>" + damage + "</color>");
				Skill_DingTouChui_Class.SkillEffect(who, where, false);
				// Range(0, 100) returns 0 to 99, so the left side is 100 to 199 and a repeat needs
				// GaiLv_SpellAgain above 1. At 1.3, rolls 0 to 29 pass, which is a 30% chance to
				// deal the same damage again 0.1 seconds later.
				if (100 + UnityEngine.Random.Range(0, 100) < 100f * C_Date.Instance.GaiLv_SpellAgain)
				{
					Timer.Wait(0.1, delegate
					{
						C_Client.show_SkillTxt(where, "再次施法！");
						C_Client.change_Both(damage, where);
						C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("钉头锤:") + "<color=#ff0000>" + damage + "</color>");
					});
				}
			}
			else if (who.Skills[3].SkillName == "钉头锤")
			{
				long damage = (long)(who.ATK * C_Date.Instance.Skill_CanShu);
				damage *= 1 + who.LV / 70;
				C_Client.change_Both(damage, where);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("钉头锤:") + "<color=#ff0000>" + damage + "</color>");
				Skill_DingTouChui_Class.SkillEffect(who, where, true);
				if (100 + UnityEngine.Random.Range(0, 100) < 100f * C_Date.Instance.GaiLv_SpellAgain)
				{
					Timer.Wait(0.1, delegate
					{
						C_Client.show_SkillTxt(where, "再次施法！");
						C_Client.change_Both(damage, where);
						C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("钉头锤:") + "<color=#ff0000>" + damage + "</color>");
					});
				}
			}
		});
	}
}
