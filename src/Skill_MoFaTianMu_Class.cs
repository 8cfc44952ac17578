/// <summary>
/// Defines a level-20 skill whose effect adds 0.13 to the shared recast chance GaiLv_SpellAgain and
/// shows an unlock message.
/// </summary>
public class Skill_MoFaTianMu_Class : BaseSkillClass {
	public Skill_MoFaTianMu_Class()
	{
		this.SkillName = "魔法天幕";
		this.SkillDescription = "所有佣兵施放技能时13%概率再次施放。(有时间间隔的技能)";
		this.UnlockLV = 20;
	}
	public static void SkillEffect(BaseSoldierClass who,int where ){
		C_Date.Instance.GaiLv_SpellAgain += 0.13f;
		C_Client.show_SkillTxt(where ,"魔法天幕解锁！");
	}
}
