/// <summary>
/// Skill that, on a 10 * GaiLv_CanShu percent roll, deals the summed ATK of all soldiers with
/// ziYuan 4, times Skill_CanShu. With no such soldiers the sum is 0 and nothing happens.
/// </summary>
public class Skill_WanMoZhiLi_Class : BaseSkillClass
{
	public Skill_WanMoZhiLi_Class()
	{
		SkillName = "万魔之力";
		SkillDescription = "攻击时10%概率汇聚万魔之力，额外造成(所有魔能系士兵攻击力总和)点伤害。";
		UnlockLV = 30;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(10f * C_Date.Instance.GaiLv_CanShu))
		{
			long sum = 0;
			for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
			{
				if (C_Date.Instance.Soldiers[i].ziYuan == 4)  //4 魔能
				{
					sum += C_Date.Instance.Soldiers[i].ATK;
					// Two non-negative longs that overflow wrap to a negative value, so the < 0
					// test also catches a wrapped sum.
					if (sum > 9000000000000000000 || sum < 0) sum = 9000000000000000000;
				}
			}
			long damage = (long)(sum * (double)C_Date.Instance.Skill_CanShu);
			if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
			if (damage > 0)
			{
				C_Client.change_Both(damage, where);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("万魔之力:") + "<color=#ff0000>" + damage + "</color>");
			}
		}
	}
}
