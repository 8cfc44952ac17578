/// <summary>
/// Skill that, on a 20 * GaiLv_CanShu percent roll, adds LV * 10 bread through changeZiYuan slot 0.
/// </summary>
public class Skill_ShiLiang_Class : BaseSkillClass
{
	public Skill_ShiLiang_Class()
	{
		SkillName = "食粮";
		SkillDescription = "攻击时20%概率找到食粮，获得(等级*10)面包。";
		UnlockLV = 10;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(20f * C_Date.Instance.GaiLv_CanShu))
		{
			// LV 12 gives 120 bread.
			long bread = (long)who.LV * 10;
			C_pan_ZiYuan.changeZiYuan(0, bread);  //0 面包
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("食粮:面包+") + bread);
		}
	}
}
