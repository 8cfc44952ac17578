/// <summary>
/// Cuts 0.001 seconds from a soldier's attack interval and keeps it at or above 0.02 seconds.
/// SkillEffect registers the skill in commonSkills only at level 5, and SkillEffect_commonSkill
/// then applies the cut.
/// </summary>
public class Skill_JiSuLengQue_Class : BaseSkillClass
{
	public Skill_JiSuLengQue_Class()
	{
		SkillName = "极速冷却";
		SkillDescription = "每当一个士兵升级攻击速度时，使该士兵的攻击间隔额外-0.001秒。";
		UnlockLV = 5;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (who.LV == 5)
		{
			C_Date.Instance.commonSkills.Add("极速冷却");
		}
	}

	public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
	{
		// If the cut would not leave more than 0.02, the interval is set to exactly 0.02 instead.
		// For example, 0.0205 becomes 0.02, while 0.5 becomes 0.499.
		if (who.AttCD - 0.001 > 0.02)
		{
			who.AttCD -= Skill_JiSuLengQue_Class.theFourLittleNum(0.001);
			// Truncating to four decimals after subtracting keeps floating-point drift from
			// building up over repeated cuts.
			who.AttCD = Skill_JiSuLengQue_Class.theFourLittleNum(who.AttCD);
			C_pan_Soldier.showSoldierDate(where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("极速冷却:攻击间隔-0.001"));
			return;
		}
		who.AttCD = 0.02;
		C_pan_Soldier.showSoldierDate(where);
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("攻击速度已达到极限！"));
	}

	/// <summary>
	/// Truncates toward zero to four decimal places, so 0.12349 becomes 1234 × 0.0001 = 0.1234.
	/// </summary>
	private static double theFourLittleNum(double anum)
	{
		return (int)(anum * 10000.0) * 0.0001;
	}
}
