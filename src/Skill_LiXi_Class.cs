/// <summary>
/// Every 30 seconds, scaled by CDMin_CanShu, pays a share of current gold, capped at ATK × 500, and
/// reschedules itself. With ifNewSkill true, the chain stops once Skills[3] has a different name.
/// </summary>
public class Skill_LiXi_Class : BaseSkillClass
{
	public Skill_LiXi_Class()
	{
		SkillName = "利息";
		SkillDescription = "每隔10秒，获得5%当前金币量的金币。（每20级+2%）";
		UnlockLV = 0;
	}

	public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
	{
		Timer.Wait(30f * C_Date.Instance.CDMin_CanShu, delegate
		{
			if (!ifNewSkill)
			{
				// LV / 50 drops the remainder, so the rate is 0.03 below level 50 and 0.04 from 50
				// to 99. For example, 1,000,000 gold at LV 60 gives 40,000.
				double rate = 0.03 + 0.01 * (who.LV / 50);
				long gold = (long)((double)C_Date.Instance.Gold * rate);
				long cap = who.ATK * 500L;
				// A product that wrapped negative, or one above 9×10^18, is set to 9×10^18, so the
				// cap stays positive.
				if (cap > 9000000000000000000L || cap < 0L)
				{
					cap = 9000000000000000000L;
				}
				// Continuing the example, ATK 50 caps the 40,000 at 25,000.
				if (gold > cap)
				{
					gold = cap;
				}
				C_Client.add_Gold(gold);
				C_Client.show_SkillTxt(where, "利息:金币+" + gold);
				Skill_LiXi_Class.SkillEffect(who, where, false);
				// A repeat pays the same capped amount again 0.1 seconds later, without
				// recomputing it from the new gold total.
				if (100 + UnityEngine.Random.Range(0, 100) < 100f * C_Date.Instance.GaiLv_SpellAgain)
				{
					Timer.Wait(0.1, delegate
					{
						C_Client.show_SkillTxt(where, "再次施法！");
						C_Client.add_Gold(gold);
						C_Client.show_SkillTxt(where, "利息:金币+" + gold);
					});
				}
			}
			else if (who.Skills[3].SkillName == "利息")
			{
				double rate = 0.03 + 0.01 * (who.LV / 50);
				long gold = (long)((double)C_Date.Instance.Gold * rate);
				long cap = who.ATK * 500L;
				if (cap > 9000000000000000000L || cap < 0L)
				{
					cap = 9000000000000000000L;
				}
				if (gold > cap)
				{
					gold = cap;
				}
				C_Client.add_Gold(gold);
				C_Client.show_SkillTxt(where, "利息:金币+" + gold);
				Skill_LiXi_Class.SkillEffect(who, where, true);
				if (100 + UnityEngine.Random.Range(0, 100) < 100f * C_Date.Instance.GaiLv_SpellAgain)
				{
					Timer.Wait(0.1, delegate
					{
						C_Client.show_SkillTxt(where, "再次施法！");
						C_Client.add_Gold(gold);
						C_Client.show_SkillTxt(where, "利息:金币+" + gold);
					});
				}
			}
		});
	}
}
