/// <summary>
/// Each call adds 0.2 to the shared ZiYuan_CanShu factor and shows a message at slot `where`.
/// </summary>
public class Skill_FengSheng_Class : BaseSkillClass
{
	public Skill_FengSheng_Class()
	{
		SkillName = "丰盛";
		SkillDescription = "你所有资源的产量+(20%)。";
		UnlockLV = 30;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		var theO = C_Date.Instance;
		// The value is read as a float, raised, and wrapped back into the ObscuredFloat the field
		// holds.
		theO.ZiYuan_CanShu = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)((float)theO.ZiYuan_CanShu + 0.2f);
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("丰盛:资源产量+20%"));
	}
}
