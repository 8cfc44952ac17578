/// <summary>
/// Skill data plus an effect that, on each call, raises the first seven ATK_CanShu multipliers by
/// 0.005 each and shows the skill text at slot where.
/// </summary>
public class Skill_LiLiangJvJian_Class : BaseSkillClass
{
	public Skill_LiLiangJvJian_Class()
	{
		SkillName = "力量巨剑";
		SkillDescription = "挥舞力量巨剑：每升1级攻击力，所有佣兵攻击伤害+0.5%。";
		UnlockLV = 0;
	}

	//每次升级攻击力时调用
	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		for (int i = 0; i < 7; i++)
			C_Date.Instance.ATK_CanShu[i] += 0.005;
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("力量巨剑:所有佣兵攻击伤害+0.5%"));
	}
}
