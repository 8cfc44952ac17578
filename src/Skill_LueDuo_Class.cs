public class Skill_LueDuo_Class : BaseSkillClass
{
	public Skill_LueDuo_Class()
	{
		SkillName = "掠夺";
		SkillDescription = "攻击时10%概率掠夺，获得(攻击力*30%)金币。";
		UnlockLV = 20;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// Range(1,101) yields 1..100. GaiLv_CanShu 1.5 gives a threshold of 15, so a 15% chance.
		if (UnityEngine.Random.Range(1, 100 + 1) <= (int)(10f * C_Date.Instance.GaiLv_CanShu))
		{
			long gold = (long)(who.ATK * 0.3);
			if (gold > 9000000000000000000 || gold < 0) gold = 9000000000000000000;
			// At least 1 gold, even when ATK*0.3 truncates to 0.
			if (gold < 1) gold = 1;
			C_Client.add_Gold(gold);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("掠夺:金币+") + gold);
		}
	}
}
