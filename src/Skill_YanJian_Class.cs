/// <summary>
/// On-attack skill: on a 25% base chance scaled by GaiLv_CanShu, it deals 40% of ATK times
/// Skill_CanShu as extra damage and adds AddATK_LV to ziYuan 3.
/// </summary>
public class Skill_YanJian_Class : BaseSkillClass
{
	public Skill_YanJian_Class()
	{
		SkillName = "炎剑";
		SkillDescription = "攻击时25%概率挥出炎剑，额外造成(攻击力*40%)点伤害，并获得(攻击力等级)烈焰。";
		UnlockLV = 15;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(25f * C_Date.Instance.GaiLv_CanShu))
		{
			// LV/70 is integer division: LV 69 gives ×1, LV 70 gives ×2 and LV 140 gives ×3.
			long damage = (long)(who.ATK * 0.4 * C_Date.Instance.Skill_CanShu * (1 + who.LV / 70));
			if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
			C_Client.change_Both(damage, where);
			C_pan_ZiYuan.changeZiYuan(3, who.AddATK_LV);  //3 烈焰
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("炎剑:") + "<color=#ff0000>" + damage + "</color>");
		}
	}
}
