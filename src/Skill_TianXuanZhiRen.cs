/// <summary>
/// Rolls 1 to 1000 against GaiLv_CanShu truncated, so 1.0 gives a 0.1% chance and anything below
/// 1.0 never succeeds. A hit sets howTianXuanZhiRenGetSQ to 1 before calling C_ShengQi.getAShengQi,
/// which blocks further awards while it stays 1.
/// </summary>
public class Skill_TianXuanZhiRen : BaseSkillClass
{
	public Skill_TianXuanZhiRen()
	{
		SkillName = "天选之人";
		SkillDescription = "被命运选中之人：每轮游戏中，攻击时有0.1%概率获得一件圣器（每轮仅一次）。";
		UnlockLV = 50;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// 每轮只能领一次，firstSet时重置
		if (C_Date.Instance.howTianXuanZhiRenGetSQ == 0 && UnityEngine.Random.Range(1, 1000 + 1) <= (int)(1f * C_Date.Instance.GaiLv_CanShu))
		{
			C_Date.Instance.howTianXuanZhiRenGetSQ = 1;
			C_ShengQi.getAShengQi();
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("天选之人:获得圣器！"));
		}
	}
}
