/// <summary>
/// On-attack skill with a 0.5% base chance: it sums every soldier's ATK and deals that total ×
/// max(1, LV/10) × Skill_CanShu.
/// </summary>
public class Skill_ZhongJiAoYi_Class : BaseSkillClass
{
	public Skill_ZhongJiAoYi_Class()
	{
		SkillName = "终极奥义";
		SkillDescription = "攻击时0.5%概率发动终极奥义，造成(全体士兵攻击力总和*等级/10)点伤害。";
		UnlockLV = 100;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// The roll is 1..1000, so at GaiLv_CanShu 1 it succeeds on 5 in 1000.
		if (UnityEngine.Random.Range(1, 1000 + 1) <= (int)(5f * C_Date.Instance.GaiLv_CanShu))
		{
			long sum = 0;
			for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
			{
				sum += C_Date.Instance.Soldiers[i].ATK;
				// After each addition, a wrapped negative or over-cap total is reset to 9e18.
				if (sum > 9000000000000000000 || sum < 0) sum = 9000000000000000000;
			}
			// LV 5 gives 0, which is raised to 1; LV 100 gives 10.
			int mult = who.LV / 10;
			if (mult < 1) mult = 1;
			long damage = (long)((double)sum * mult * C_Date.Instance.Skill_CanShu);
			if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("终极奥义！") + "<color=#ff0000>" + damage + "</color>");
		}
	}
}
