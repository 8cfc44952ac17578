/// <summary>
/// Attack-upgrade hook that raises the soldier's own ATK by 1% of its current value, at least 1.
/// </summary>
public class Skill_YuanGuZhiQu_Class : BaseSkillClass
{
	public Skill_YuanGuZhiQu_Class()
	{
		SkillName = "远古之躯";
		SkillDescription = "远古的躯体越练越强：每升1级攻击力，自身攻击力额外+1%。";
		UnlockLV = 0;
	}

	//每次升级攻击力时调用
	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// Integer division: ATK 250 gives 2, while ATK 50 gives 0, which is raised to 1.
		long add = who.ATK / 100;
		if (add < 1) add = 1;
		C_pan_Soldier.public_addATK(where, add);
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("远古之躯:攻击力+") + add);
	}
}
