/// <summary>
/// Skill whose per-attack effect deals ATK * AttCD * 0.5 * Skill_CanShu extra damage, capped at
/// 9e18. The hit is skipped when the damage truncates to 0.
/// </summary>
public class Skill_PangDa_Class : BaseSkillClass
{
	public Skill_PangDa_Class()
	{
		SkillName = "庞大";
		SkillDescription = "体型庞大，出手虽慢却沉重：每次攻击额外造成(攻击力*攻击间隔*50%)点伤害。";
		UnlockLV = 0;
	}

	//每次攻击都触发，攻击越慢单次越重，每秒额外伤害恒为攻击力*50%
	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// ATK 1000, AttCD 2 and Skill_CanShu 1 give 1000.
		long damage = (long)(who.ATK * (double)who.AttCD * 0.5 * C_Date.Instance.Skill_CanShu);
		if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
		if (damage > 0)
		{
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("庞大:") + "<color=#ff0000>" + damage + "</color>");
		}
	}
}
