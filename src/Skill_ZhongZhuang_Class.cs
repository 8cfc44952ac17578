/// <summary>
/// Attack-upgrade hook that adds 0.01 to the steel multiplier ATK_CanShu[1]. Upgrades stack, so ten
/// upgrades give +0.1.
/// </summary>
public class Skill_ZhongZhuang_Class : BaseSkillClass
{
	public Skill_ZhongZhuang_Class()
	{
		SkillName = "重装";
		SkillDescription = "身披重装：每升1级攻击力，钢铁系佣兵攻击伤害+1%。";
		UnlockLV = 10;
	}

	//每次升级攻击力时调用 1=钢铁
	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		C_Date.Instance.ATK_CanShu[1] += 0.01;
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("重装:钢铁系佣兵攻击伤害+1%"));
	}
}
