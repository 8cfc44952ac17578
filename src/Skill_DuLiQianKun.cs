/// <summary>
/// Only sets this skill's name, description and unlock level.
/// </summary>
public class Skill_DuLiQianKun : BaseSkillClass
{
	public Skill_DuLiQianKun()
	{
		SkillName = "肚里乾坤";
		SkillDescription = "赤恶鬼将吃下的面包2倍转化成其他随机资源。";
		UnlockLV = 50;
	}
}
