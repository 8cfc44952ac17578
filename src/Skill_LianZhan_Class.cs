/// <summary>
/// On each attack, makes one roll for an extra attack. The chance rises with attack level and falls
/// as costAttCD_LV grows.
/// </summary>
public class Skill_LianZhan_Class : BaseSkillClass
{
	public Skill_LianZhan_Class()
	{
		SkillName = "连斩";
		SkillDescription = "攻击时有概率再次攻击一次（这个再次攻击亦可触发再次攻击），升级攻击力等级可增加概率，升级攻击速度会降低概率（最低15%，最高50%）。";
		UnlockLV = 20;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// Integer math drops the remainder. AddATK_LV 50 with costAttCD_LV 0 gives 5000/100 = 50,
		// and AddATK_LV 10 with costAttCD_LV 20 gives 1000/80 = 12.
		var chance = who.AddATK_LV * 100 / (who.AddATK_LV + who.costAttCD_LV + 50);
		chance = chance > 50 ? 50 : chance;
		// The chance is kept between 15 and 50 before GaiLv_CanShu scales it, so the 12 above
		// becomes 15.
		var finalChance = chance > 15 ? chance : 15;
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(finalChance * C_Date.Instance.GaiLv_CanShu))
		{
			C_Server.oneAttack(where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("连斩！"));
		}
	}
}
