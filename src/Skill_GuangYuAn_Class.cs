/// <summary>
/// On each attack, makes two independent rolls: one for bonus damage taken from resource 4 or 5,
/// and one for a gain to one of those resources.
/// </summary>
public class Skill_GuangYuAn_Class : BaseSkillClass
{
	public Skill_GuangYuAn_Class()
	{
		SkillName = "光与暗";
		SkillDescription = "攻击时7%概率附加(魔能*1000)或者(神圣*1000)点伤害。同时，攻击时7%概率产生(等级*100魔能)或者(等级*100神圣)。前身黑暗，后身光明。";
		UnlockLV = 5;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// At GaiLv_CanShu 1 the threshold is 7 out of 1 to 100. The cast drops fractions, so 1.5
		// gives 10.
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(7f * C_Date.Instance.GaiLv_CanShu))
		{
			long damage = 0L;
			// Range(0, 2) returns 0 or 1, so each resource is picked half the time.
			if (UnityEngine.Random.Range(0, 1 + 1) == 0)
			{
				damage = (long)C_Date.Instance.ZiYuans[4] * 1000L;
			}
			else
			{
				damage = (long)C_Date.Instance.ZiYuans[5] * 1000L;
			}
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("光与暗:") + "<color=#ff0000>" + damage + "</color>");
		}
		// This roll is a plain 7% and is not scaled by GaiLv_CanShu. At LV 12, the gain is 1200.
		if (UnityEngine.Random.Range(1, 100 + 1) <= 7)
		{
			int amount = who.LV * 100;
			if (UnityEngine.Random.Range(0, 1 + 1) == 0)
			{
				C_pan_ZiYuan.changeZiYuan(4, amount);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("光与暗:魔能+") + amount);
			}
			else
			{
				C_pan_ZiYuan.changeZiYuan(5, amount);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("光与暗:神圣+") + amount);
			}
		}
	}
}
