/// <summary>
/// On a roll scaled by GaiLv_CanShu, every other soldier whose name starts with 小人 attacks once
/// through C_Server.oneAttack. The text shows only if at least one of them did.
/// </summary>
public class Skill_XiaoRenLingDaoZhe_Class : BaseSkillClass
{
	public Skill_XiaoRenLingDaoZhe_Class()
	{
		SkillName = "小人领导者";
		SkillDescription = "小人们的领袖：攻击时5%概率号令所有其他小人士兵各攻击一次。";
		UnlockLV = 30;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// Range's upper bound is exclusive, so the roll is 1..100; at GaiLv_CanShu 1 it succeeds
		// on 1..5.
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(5f * C_Date.Instance.GaiLv_CanShu))
		{
			bool any = false;
			for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
			{
				if (i != where && C_Date.Instance.Soldiers[i].Name.StartsWith("小人"))
				{
					C_Server.oneAttack(i);
					any = true;
				}
			}
			if (any)
			{
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("小人领导者:全体小人出击！"));
			}
		}
	}
}
