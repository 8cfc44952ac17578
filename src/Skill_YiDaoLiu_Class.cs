/// <summary>
/// On-attack skill that deals 3×ATK × Skill_CanShu × (1 + LV/70). Its chance rises from 10 to 25
/// when any slot holds an unlocked skill named 心流.
/// </summary>
public class Skill_YiDaoLiu_Class : BaseSkillClass
{
	public Skill_YiDaoLiu_Class()
	{
		SkillName = "一刀流";
		SkillDescription = "攻击时10%概率一刀斩出，额外造成(攻击力*3)点伤害。（拥有心流时，概率+15%）";
		UnlockLV = 30;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// 已解锁心流时概率10%->25%
		int chance = 10;
		for (int k = 0; k < who.Skills.Length; k++)
		{
			// The bonus counts only once because break stops at the first match, and a 心流 below
			// its UnlockLV does not count.
			if (who.Skills[k] != null && who.Skills[k].SkillName == "心流" && who.LV >= who.Skills[k].UnlockLV)
			{
				chance += 15;
				break;
			}
		}
		// With GaiLv_CanShu 1.2, chance 25 becomes 30, so rolls 1..30 succeed.
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(chance * C_Date.Instance.GaiLv_CanShu))
		{
			long damage = (long)((double)who.ATK * 3 * C_Date.Instance.Skill_CanShu * (1 + who.LV / 70));
			if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("一刀流:") + "<color=#ff0000>" + damage + "</color>");
		}
	}
}
