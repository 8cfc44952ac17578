/// <summary>
/// On-attack skill: on a 15% base chance scaled by GaiLv_CanShu, it deals ATK × Skill_CanShu × (1 +
/// LV/70) as extra damage.
/// </summary>
public class Skill_ZhunXinYiJi_Class : BaseSkillClass
{
	public Skill_ZhunXinYiJi_Class()
	{
		SkillName = "准心一击";
		SkillDescription = "瞄准要害：攻击时15%概率额外造成(攻击力*100%)点伤害。";
		UnlockLV = 10;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// With GaiLv_CanShu 0.5, 15 × 0.5 truncates to 7, so rolls 1..7 succeed.
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(15f * C_Date.Instance.GaiLv_CanShu))
		{
			// 每70级伤害倍数+1
			long damage = (long)(who.ATK * 1.0 * C_Date.Instance.Skill_CanShu * (1 + who.LV / 70));
			if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("准心一击:") + "<color=#ff0000>" + damage + "</color>");
		}
	}
}
