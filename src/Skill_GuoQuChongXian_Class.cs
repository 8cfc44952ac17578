/// <summary>
/// SkillEffect registers the skill in commonSkills on every call. SkillEffect_commonSkill then
/// gives a scaled 4% chance of one extra attack from slot `where` through C_Server.oneAttack.
/// </summary>
public class Skill_GuoQuChongXian_Class : BaseSkillClass
{
	public Skill_GuoQuChongXian_Class()
	{
		SkillName = "过去重现";
		SkillDescription = "过去的动作重现吧！所有士兵攻击后，都有4%概率再攻击一次。";
		UnlockLV = 0;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		C_Date.Instance.commonSkills.Add("过去重现");
	}

	public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
	{
		// With GaiLv_CanShu 1, rolls 1 to 4 out of 100 trigger. The int cast drops fractions of
		// the scaled value.
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(4f * C_Date.Instance.GaiLv_CanShu))
		{
			C_Server.oneAttack(where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("过去重现，再次攻击"));
		}
	}
}
