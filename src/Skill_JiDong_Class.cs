/// <summary>
/// On each attack, has a scaled 30% chance to deal an extra quarter of ATK, times the level
/// multiplier.
/// </summary>
public class Skill_JiDong_Class : BaseSkillClass
{
	public Skill_JiDong_Class()
	{
		SkillName = "机动";
		SkillDescription = "有30%概率造成额外25%伤害。";
		UnlockLV = 17;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(30f * C_Date.Instance.GaiLv_CanShu))
		{
			// ATK 1000 with Skill_CanShu 1 gives 250. At LV 75, the next line doubles that to 500
			// because 75 / 70 is 1.
			long damage = (long)(who.ATK * 0.25 * C_Date.Instance.Skill_CanShu);
			damage *= 1 + who.LV / 70;
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("机动:") + "<color=#ff0000>" + damage + "</color>");
		}
	}
}
