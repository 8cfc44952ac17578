/// <summary>
/// Adds a chance-based second payout to resource gains. SkillEffect registers the skill in the
/// shared commonSkills list only at level 50. SkillEffect_commonSkill then rolls on each gain it is
/// given.
/// </summary>
public class Skill_FengShou_Class : BaseSkillClass
{
	public Skill_FengShou_Class()
	{
		SkillName = "丰收";
		SkillDescription = "资源产出时有15%概率获得2倍产量。";
		UnlockLV = 50;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (who.LV == 50)
		{
			C_Date.Instance.commonSkills.Add("丰收");
		}
	}

	public static void SkillEffect_commonSkill(int whichZiYuan, long how)
	{
		// Range(1, 101) returns 1 to 100, so this passes 15 times in 100. The extra amount equals
		// the original `how`, which doubles the gain.
		if (UnityEngine.Random.Range(1, 100 + 1) <= 15)
		{
			C_pan_ZiYuan.changeZiYuan(whichZiYuan, how);
			for (int n = 0; n < C_Date.Instance.Soldiers.Count; n++)
			{
				// The resource is added even if no soldier has this name. In that case no text is
				// shown, and the first match ends the loop.
				if (C_Date.Instance.Soldiers[n].Name == "丰收天使")
				{
					C_Client.show_SkillTxt(n, LanguageUtils.GetTranslation("丰收:") + Skill_FengShou_Class.returnTheZiYuanName(whichZiYuan) + "+" + how);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Maps resource indices 0 to 5 to display names; any other index returns an empty string.
	/// </summary>
	private static string returnTheZiYuanName(int x)
	{
		string result = "";
		switch (x)
		{
		case 0:
			result = "面包";
			break;
		case 1:
			result = "钢铁";
			break;
		case 2:
			result = "冰霜";
			break;
		case 3:
			result = "烈焰";
			break;
		case 4:
			result = "魔能";
			break;
		case 5:
			result = "神圣";
			break;
		}
		return result;
	}
}
