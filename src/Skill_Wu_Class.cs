/// <summary>
/// 巫之魔神的特性，只有名字和描述，没有效果方法。
/// </summary>
public class Skill_Wu_Class : BaseSkillClass
{
	public Skill_Wu_Class()
	{
		SkillName = "巫";
		SkillDescription = "巫之魔神通晓巫与魔的奥妙：升级攻击力可缩减全军技能冷却，升级攻击速度可提升全军技能伤害。";
		// With UnlockLV 0, a level check such as who.LV >= UnlockLV always passes.
		UnlockLV = 0;
	}
}
