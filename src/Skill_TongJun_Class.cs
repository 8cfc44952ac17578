/// <summary>
/// Skill that, on a 10 * GaiLv_CanShu percent roll, deals ATK * soldier count * 0.1 * Skill_CanShu
/// extra damage, capped at 9e18, so it grows with army size.
/// </summary>
public class Skill_TongJun_Class : BaseSkillClass
{
	public Skill_TongJun_Class()
	{
		SkillName = "统军";
		SkillDescription = "统领全军冲杀：攻击时10%概率额外造成(攻击力*士兵数量*10%)点伤害。";
		UnlockLV = 30;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(10f * C_Date.Instance.GaiLv_CanShu))
		{
			// ATK 1000 with 6 soldiers gives 600 at Skill_CanShu 1.
			long damage = (long)((double)who.ATK * C_Date.Instance.Soldiers.Count * 0.1 * C_Date.Instance.Skill_CanShu);
			if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("统军:") + "<color=#ff0000>" + damage + "</color>");
		}
	}
}
