/// <summary>
/// Applies the same 0.001-second interval cut directly on each call, with the same 0.02-second
/// floor, without registering in commonSkills.
/// </summary>
public class Skill_JiSu_Class : BaseSkillClass
{
	public Skill_JiSu_Class()
	{
		SkillName = "疾速";
		SkillDescription = "升级攻击速度时，额外-(0.001)秒攻击间隔。";
		UnlockLV = 10;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// An interval of 0.021 has 0.020 left after the cut, which is not above 0.02, so the
		// interval is set to 0.02.
		if (who.AttCD - 0.001 > 0.02)
		{
			who.AttCD -= Skill_JiSu_Class.theFourLittleNum(0.001);
			who.AttCD = Skill_JiSu_Class.theFourLittleNum(who.AttCD);
			C_pan_Soldier.showSoldierDate(where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("疾速:攻击间隔-") + 0.001);
			return;
		}
		who.AttCD = 0.02;
		C_pan_Soldier.showSoldierDate(where);
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("攻击速度已达到极限！"));
	}

	/// <summary>
	/// Truncates to four decimals, so 0.49899 becomes 0.4989. This rounds down, never to nearest.
	/// </summary>
	private static double theFourLittleNum(double anum)
	{
		return (int)(anum * 10000.0) * 0.0001;
	}
}
