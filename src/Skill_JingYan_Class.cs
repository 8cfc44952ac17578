/// <summary>
/// Every 30 seconds, scaled by CDMin_CanShu, raises the soldier's ATK by a bonus based on level and
/// attack level, then reschedules itself. Nothing in this method stops the chain.
/// </summary>
public class Skill_JingYan_Class : BaseSkillClass
{
	public Skill_JingYan_Class()
	{
		SkillName = "经验";
		SkillDescription = "随着时间流逝，战场新兵会慢慢变成战场老司机。";
		UnlockLV = 5;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		Timer.Wait(30f * C_Date.Instance.CDMin_CanShu, delegate
		{
			// Integer division drops the remainder. For example, LV 10 with AddATK_LV 6 gives 1 +
			// 60/30 = 3, and at level 0 the bonus is still 1.
			int bonus = 1 + who.LV * who.AddATK_LV / 30;
			C_pan_Soldier.public_addATK(where, bonus);
			Skill_JingYan_Class.SkillEffect(who, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("经验:攻击力+") + bonus);
			// A successful roll adds the same bonus a second time 0.1 seconds later. The chance
			// rule matches the one in the 钉头锤 skill.
			if (100 + UnityEngine.Random.Range(0, 100) < 100f * C_Date.Instance.GaiLv_SpellAgain)
			{
				Timer.Wait(0.1, delegate
				{
					C_Client.show_SkillTxt(where, "再次施法！");
					C_pan_Soldier.public_addATK(where, bonus);
					C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("经验:攻击力+") + bonus);
				});
			}
		});
	}
}
