/// <summary>
/// On each attack, has a scaled 25% chance to add flame (resource 3) that grows with the attack
/// level.
/// </summary>
public class Skill_HuoYanBengFa_Class : BaseSkillClass
{
	public Skill_HuoYanBengFa_Class()
	{
		SkillName = "火焰迸发";
		SkillDescription = "攻击时有25%概率产生X点烈焰。";
		UnlockLV = 35;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(25f * C_Date.Instance.GaiLv_CanShu))
		{
			// AddATK_LV is an int, so the square is divided with the remainder dropped. Level 6
			// gives 6 + 36/12 = 9, and level 5 gives 5 + 25/12 = 7.
			var flame = who.AddATK_LV + who.AddATK_LV * who.AddATK_LV / 12;
			C_pan_ZiYuan.changeZiYuan(3, flame);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("火焰迸发:烈焰+") + flame);
		}
	}
}
