/// <summary>
/// On-attack skill: on a 12% base chance scaled by GaiLv_CanShu, it adds ATK × speed level × 5% ×
/// Skill_CanShu. It grows with attack-speed upgrades, not soldier level.
/// </summary>
public class Skill_YeHun_Class : BaseSkillClass
{
	public Skill_YeHun_Class()
	{
		SkillName = "夜魂";
		SkillDescription = "夜之魂附于剑上：攻击时12%概率额外造成(攻击力*攻击速度等级*5%)点伤害。";
		UnlockLV = 20;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(12f * C_Date.Instance.GaiLv_CanShu))
		{
			// Example: ATK 1000 at costAttCD_LV 10 gives 500 before Skill_CanShu.
			long damage = (long)((double)who.ATK * who.costAttCD_LV * 0.05 * C_Date.Instance.Skill_CanShu);
			if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("夜魂:") + "<color=#ff0000>" + damage + "</color>");
		}
	}
}
