/// <summary>
/// On each attack, makes two independent rolls, so both, one or neither can happen: bonus damage
/// from a scaled 20% roll and an ATK gain from a scaled 15% roll.
/// </summary>
public class Skill_LiangGenXiangJiao_Class : BaseSkillClass
{
	public Skill_LiangGenXiangJiao_Class()
	{
		SkillName = "两根香蕉";
		SkillDescription = "猴子战士攻击时，有20%概率投掷一根香蕉，造成额外(攻击力等级*攻击力等级*10)点伤害；同时有15%概率自己吃下一根香蕉，增加自身(攻击力等级*攻击力等级)点攻击力。";
		UnlockLV = 15;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(20f * C_Date.Instance.GaiLv_CanShu))
		{
			// Both effects grow with the square of the attack level. At AddATK_LV 7 with
			// Skill_CanShu 1, the damage is 7×7×10 = 490.
			long damage = (long)(who.AddATK_LV * who.AddATK_LV * 10 * C_Date.Instance.Skill_CanShu);
			C_Client.change_Both(damage, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("香蕉1:") + "<color=#ff0000>" + damage + "</color>");
		}
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(15f * C_Date.Instance.GaiLv_CanShu))
		{
			// At AddATK_LV 7 the ATK gain is 49. It is added to the soldier at slot `where`
			// through C_pan_Soldier.public_addATK.
			long bonus = who.AddATK_LV * who.AddATK_LV;
			C_pan_Soldier.public_addATK(where, bonus);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("香蕉2:攻击力+") + bonus);
		}
	}
}
