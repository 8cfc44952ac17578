/// <summary>
/// Skill that, on a 15 * GaiLv_CanShu percent roll, eats up to AddATK_LV * 10 flame and removes it
/// from stock. It then deals 500 * Skill_CanShu damage per flame eaten.
/// </summary>
public class Skill_ShiYan_Class : BaseSkillClass
{
	public Skill_ShiYan_Class()
	{
		SkillName = "噬炎";
		SkillDescription = "吞噬烈焰：攻击时15%概率吞下最多(攻击力等级*10)烈焰，每吞下1烈焰造成500点伤害。";
		UnlockLV = 35;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(15f * C_Date.Instance.GaiLv_CanShu))
		{
			// 没有烈焰时什么也不做
			long eat = (long)who.AddATK_LV * 10;
			// AddATK_LV 8 allows 80. With only 50 in stock it eats 50, dealing 25000 at
			// Skill_CanShu 1.
			if ((long)C_Date.Instance.ZiYuans[3] < eat) eat = (long)C_Date.Instance.ZiYuans[3];  //3 烈焰
			if (eat > 0)
			{
				C_pan_ZiYuan.changeZiYuan(3, -eat);
				long damage = (long)(eat * 500.0 * C_Date.Instance.Skill_CanShu);
				if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
				C_Client.change_Both(damage, where);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("噬炎:") + "<color=#ff0000>" + damage + "</color>");
			}
		}
	}
}
