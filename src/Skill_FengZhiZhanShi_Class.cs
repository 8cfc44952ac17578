/// <summary>
/// Only sets this skill's name, description and unlock level.
/// </summary>
public class Skill_FengZhiZhanShi_Class : BaseSkillClass
{
	public Skill_FengZhiZhanShi_Class()
	{
		SkillName = "风之战士";
		SkillDescription = "小人风战士是小人战士中的佼佼者，其攻击力和攻击速度比一般战士高。";
		UnlockLV = 0;
	}
}
