/// <summary>
/// On each attack, has a scaled 10% chance to deal bonus damage equal to the first soldier named
/// 熔岩魔像's ATK times Skill_CanShu.
/// </summary>
public class Skill_JieShi_Class : BaseSkillClass
{
	public Skill_JieShi_Class()
	{
		SkillName = "借势";
		SkillDescription = "场上存在熔岩魔像时，烟雾战士的攻击有10%概率造成额外(熔岩魔像攻击力)点伤害。";
		UnlockLV = 25;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(10f * C_Date.Instance.GaiLv_CanShu))
		{
			long damage = 0L;
			// Only the first soldier with a matching name is used.
			for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
			{
				if (C_Date.Instance.Soldiers[i].Name == "熔岩魔像")
				{
					damage = (long)(C_Date.Instance.Soldiers[i].ATK * C_Date.Instance.Skill_CanShu);
					break;
				}
			}
			// If no soldier matches, or the product casts to 0, damage stays 0 and nothing is
			// dealt or shown.
			if (damage > 0L)
			{
				C_Client.change_Both(damage, where);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("借势:") + "<color=#ff0000>" + damage + "</color>");
				return;
			}
		}
	}
}
