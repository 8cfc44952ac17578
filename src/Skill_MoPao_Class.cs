/*
 * Runs a repeating damage skill. SkillEffect waits 20 seconds scaled by CDMin_CanShu, then deals
 * 13 to 23 times ATK, scaled by Skill_CanShu, through change_Both. It then calls itself to
 * schedule the next cast. With ifNewSkill true, a hit lands only while who.Skills[3] is still
 * named this skill.
 */
using UnityEngine;

public class Skill_MoPao_Class : BaseSkillClass {
	public Skill_MoPao_Class()
	{
		this.SkillName = "魔炮";
		this.SkillDescription = "每20秒释放一次魔炮，造成超高量伤害。（伤害量：未知）";
		this.UnlockLV = 5;
	}
	/// <summary>
	/// Each call registers one delayed cast, and the callback calls this method again, so casts
	/// keep repeating.
	/// </summary>
	public static void SkillEffect(BaseSoldierClass who ,int where,bool ifNewSkill){
		//20秒
		Timer.Wait ((20f* C_Date.Instance.CDMin_CanShu), delegate {
			//技能判断是否宠物特殊技能
			//如果是
			if(!ifNewSkill)
			{
				//在13~23倍 ATK中取随机值
				int damageXNum = UnityEngine.Random.Range(13,24);
				//此次技能攻击伤害
				long DamageEffect = (long)(who.ATK * damageXNum * C_Date.Instance.Skill_CanShu);
				// Out-of-range conversions may come back negative, so negatives are capped at 9e18
				// like oversized values.
				if(DamageEffect>9000000000000000000 || DamageEffect< 0)
				{
					DamageEffect = 9000000000000000000;
				}
				//进行整体输出
				C_Client.change_Both(DamageEffect ,where);
				C_Client.show_SkillTxt(where , "魔炮:<color=#ff0000>" +DamageEffect.ToString()+ "</color>");
				//重新注册自己
				SkillEffect(who,where,false);
					//再次施放概率
				if ((100+UnityEngine.Random.Range(0, 100)) < 100*C_Date.Instance.GaiLv_SpellAgain)
				{
					// Runs when a roll of 100 to 199 is below 100×GaiLv_SpellAgain, and repeats
					// the same DamageEffect 0.1 seconds later.
					Timer.Wait(0.1 ,delegate{
						C_Client.show_SkillTxt(where ,"再次施法！");
						//进行整体输出
						C_Client.change_Both(DamageEffect ,where);
						C_Client.show_SkillTxt(where , "魔炮:<color=#ff0000>" +DamageEffect.ToString()+ "</color>");
					});
				}
				
			}
			//如果是单体佣兵是自己
			else if(who.Skills[3].SkillName == "魔炮")
			{
				//在13~23倍 ATK中取随机值
				int damageXNum = UnityEngine.Random.Range(13,24);
				//此次技能攻击伤害
				long DamageEffect = (long)(who.ATK * damageXNum * C_Date.Instance.Skill_CanShu);
				if(DamageEffect>9000000000000000000 || DamageEffect< 0)
				{
					DamageEffect = 9000000000000000000;
				}
				//进行整体输出
				C_Client.change_Both(DamageEffect ,where);
				C_Client.show_SkillTxt(where , "魔炮:<color=#ff0000>" +DamageEffect.ToString()+ "</color>");
				//重新注册自己
				SkillEffect(who,where,true);
					//再次施放概率
				if ((100+UnityEngine.Random.Range(0, 100)) < 100*C_Date.Instance.GaiLv_SpellAgain)
				{
					Timer.Wait(0.1 ,delegate{
						C_Client.show_SkillTxt(where ,"再次施法！");
						//进行整体输出
						C_Client.change_Both(DamageEffect ,where);
						C_Client.show_SkillTxt(where , "魔炮:<color=#ff0000>" +DamageEffect.ToString()+ "</color>");
					});
				}
				
			}

		});
		
	}
}
