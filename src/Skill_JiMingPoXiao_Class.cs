/// <summary>
/// Lowers all six ProduceCD entries by 1, then lowers entries 4 and 5 by a further 1 each.
/// </summary>
public class Skill_JiMingPoXiao_Class : BaseSkillClass
{
	public Skill_JiMingPoXiao_Class()
	{
		SkillName = "鸡鸣破晓";
		SkillDescription = "所有建筑生产间隔-1。魔能之居、圣所的生产间隔额外再-1。";
		UnlockLV = 5;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		for (int n = 0; n < 6; n++)
		{
			var thec = C_Date.Instance;
			// Each entry is read as an int, lowered, and wrapped back into ObscuredInt.
			thec.ProduceCD[n] = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)((int)thec.ProduceCD[n] - 1);
		}
		// Entries 4 and 5 were already lowered in the loop, so these two steps bring their total
		// reduction to 2.
		var thed = C_Date.Instance;
		thed.ProduceCD[4] = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)((int)thed.ProduceCD[4] - 1);
		var thee = C_Date.Instance;
		thee.ProduceCD[5] = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)((int)thee.ProduceCD[5] - 1);
	}
}
