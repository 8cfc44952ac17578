/// <summary>
/// On each attack, rolls a small chance to start a burst of eight attacks. eightAtt spaces the
/// attacks 0.1 seconds apart by scheduling itself.
/// </summary>
public class Skill_KuangBaoJueXing_Class : BaseSkillClass
{
	public Skill_KuangBaoJueXing_Class()
	{
		SkillName = "狂暴觉醒";
		SkillDescription = "攻击时，1%概率发动8连攻击。";
		UnlockLV = 50;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// Range(0,1000) gives 0..999 and the test is <, so the base chance is 10 in 1000.
		if (UnityEngine.Random.Range(0, 1000) < (int)(10f * C_Date.Instance.GaiLv_CanShu))
		{
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("狂暴觉醒！"));
			Skill_KuangBaoJueXing_Class.eightAtt(who, where, 8);
		}
	}

	/// <summary>
	/// Attacks at once, then schedules itself with one fewer left. Starting from 8, the attacks
	/// land at 0 to 0.7 seconds. Any start of 1 or less still gives exactly one attack.
	/// </summary>
	private static void eightAtt(BaseSoldierClass who, int where, int how)
	{
		C_Server.oneAttack(where);
		how += -1;
		if (how > 0)
		{
			Timer.Wait(0.10000000149011612, delegate
			{
				Skill_KuangBaoJueXing_Class.eightAtt(who, where, how);
			});
		}
	}
}
