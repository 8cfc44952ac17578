/// <summary>
/// Three hooks for the flame element. Each attack upgrade adds 0.005 to ATK_CanShu[3]. Each speed
/// upgrade grants ten flame per speed level. The hire-end hook deals 3×ATK plus 100 per stored
/// flame, scaled by Skill_CanShu.
/// </summary>
public class Skill_YanZhu_Class : BaseSkillClass
{
	public Skill_YanZhu_Class()
	{
		SkillName = "炎主";
		SkillDescription = "烈焰之主：每升1级攻击力，烈焰系佣兵攻击伤害+0.5%；每升1级攻击速度，获得(攻击速度等级*10)烈焰；骨勇结束时，引爆烈焰，造成(攻击力*3+烈焰*100)点伤害。";
		UnlockLV = 0;
	}

	//升级攻击力时 3=烈焰
	public static void SkillEffect_ATKLvUp(BaseSoldierClass who, int where)
	{
		C_Date.Instance.ATK_CanShu[3] += 0.005;
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("炎主:烈焰系佣兵攻击伤害+0.5%"));
	}

	//升级攻击速度时
	public static void SkillEffect_AttCDLvUp(BaseSoldierClass who, int where)
	{
		// Example: costAttCD_LV 4 grants 40 flame.
		long flame = (long)who.costAttCD_LV * 10;
		C_pan_ZiYuan.changeZiYuan(3, flame);
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("炎主:烈焰+") + flame);
	}

	//骨勇(雇佣)结束时
	public static void SkillEffect_WhenGuYong(BaseSoldierClass who, int where)
	{
		// Reads the current flame count in ZiYuans[3] and does not spend it here. ATK 1000 with 50
		// flame gives 3000 + 5000 = 8000 before Skill_CanShu.
		long damage = (long)(((double)who.ATK * 3 + (long)C_Date.Instance.ZiYuans[3] * 100.0) * C_Date.Instance.Skill_CanShu);
		if (damage > 9000000000000000000 || damage < 0) damage = 9000000000000000000;
		C_Client.change_Both(damage, where);
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("炎主:") + "<color=#ff0000>" + damage + "</color>");
	}
}
