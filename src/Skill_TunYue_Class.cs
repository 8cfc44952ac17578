/// <summary>
/// Skill that, on a 2 * GaiLv_CanShu percent roll, deals ATK * 12 * Skill_CanShu extra damage,
/// multiplied by 1 + LV / 70 in whole steps.
/// </summary>
public class Skill_TunYue_Class : BaseSkillClass
{
	public Skill_TunYue_Class()
	{
		SkillName = "吞月";
		SkillDescription = "天狗吞月：攻击时2%概率额外造成(攻击力*12)点伤害。";
		UnlockLV = 50;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(2f * C_Date.Instance.GaiLv_CanShu))
		{
			// LV 69 gives a factor of 1 and LV 70 gives 2, so ATK 500 at LV 75 deals 12000.
			long damage = (long)((double)who.ATK * 12 * C_Date.Instance.Skill_CanShu * (1 + who.LV / 70));
			if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("吞月:") + "<color=#ff0000>" + damage + "</color>");
		}
	}
}
