/// <summary>
/// Kind 1 cuts AttCD by 0.001, truncates it to four decimals and never lets it go below 0.02. Kind
/// 2 grants half of AddHowATK as ATK, with a minimum of 1. Other kinds do nothing.
/// </summary>
public class Skill_QuanNeng_Class : BaseSkillClass
{
	public Skill_QuanNeng_Class()
	{
		SkillName = "全能";
		SkillDescription = "升级攻击力时，攻击间隔额外-0.001秒；升级攻击速度时，额外获得(攻击力增加量*50%)攻击力。";
		UnlockLV = 20;
	}

	//kind 1=升级攻击力 2=升级攻击速度
	public static void SkillEffect(BaseSoldierClass who, int where, int kind)
	{
		if (kind == 1)
		{
			// 与疾速相同，攻击间隔最低0.02
			if (who.AttCD - 0.001 > 0.02)
			{
				who.AttCD -= Skill_QuanNeng_Class.theFourLittleNum(0.001);
				who.AttCD = Skill_QuanNeng_Class.theFourLittleNum(who.AttCD);
				C_pan_Soldier.showSoldierDate(where);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("全能:攻击间隔-") + 0.001);
				return;
			}
			who.AttCD = 0.02;
			C_pan_Soldier.showSoldierDate(where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("攻击速度已达到极限！"));
		}
		else if (kind == 2)
		{
			// This is integer division: AddHowATK 7 gives 3, and 1 gives 0, which is then raised
			// to 1.
			long add = who.AddHowATK / 2;
			if (add < 1) add = 1;
			C_pan_Soldier.public_addATK(where, add);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("全能:攻击力+") + add);
		}
	}

	//保留四位小数
	private static double theFourLittleNum(double anum)
	{
		return (int)(anum * 10000.0) * 0.0001;
	}
}
