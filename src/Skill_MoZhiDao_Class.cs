/// <summary>
/// Defines a level-0 skill whose effect adds 0.02 to the shared Skill_CanShu damage multiplier and
/// shows a translated notice.
/// </summary>
public class Skill_MoZhiDao_Class : BaseSkillClass {
	public Skill_MoZhiDao_Class()
	{
		this.SkillName = "魔之道";
		this.SkillDescription = "每升一级攻击速度，所有佣兵的技能伤害+2%";
		this.UnlockLV = 0;
	}
	public static void SkillEffect(BaseSoldierClass who,int where ){
		C_Date.Instance.Skill_CanShu += 0.02f;
		C_Client.show_SkillTxt(where ,LanguageUtils.GetTranslation("所有佣兵的技能伤害+2%"));
	}
}
