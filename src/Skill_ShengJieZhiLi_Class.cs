/// <summary>
/// Skill that, on a 10 * GaiLv_CanShu percent roll, deals (ATK + holy * 200) * Skill_CanShu extra
/// damage, capped at 9e18.
/// </summary>
public class Skill_ShengJieZhiLi_Class : BaseSkillClass
{
	public Skill_ShengJieZhiLi_Class()
	{
		SkillName = "圣洁之力";
		SkillDescription = "攻击时10%概率释放圣洁之力，额外造成(攻击力+神圣*200)点伤害。";
		UnlockLV = 20;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(10f * C_Date.Instance.GaiLv_CanShu))
		{
			// ATK 1000, holy stock 3 and Skill_CanShu 1 give 1600. The stock is truncated to long
			// first.
			long damage = (long)((who.ATK + (long)C_Date.Instance.ZiYuans[5] * 200.0) * C_Date.Instance.Skill_CanShu);  //5 神圣
			if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("圣洁之力:") + "<color=#ff0000>" + damage + "</color>");
		}
	}
}
