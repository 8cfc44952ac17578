/// <summary>
/// Builds a level-1 unit with ATK 3900000000, beyond int range, and AttCD 2.6; it costs nothing to
/// hire. Upgrades cost 40000000000000 gold and 3500 ziYuan, and AddHowATK is set to 1950000000,
/// half the base ATK. Three per-instance skills fill Skills slots 0 to 2.
/// </summary>
public class soldier_wanZhiEMo_Class : BaseSoldierClass
{
    Skill_GuangYuAn_Class skill_GuangYuAn = new Skill_GuangYuAn_Class();
    Skill_WanMoZhiLi_Class skill_WanMoZhiLi = new Skill_WanMoZhiLi_Class();
    Skill_WanZhu_Class skill_WanZhu = new Skill_WanZhu_Class();
    public soldier_wanZhiEMo_Class()
    {
        Name = "万之恶魔";
        Description = "传说是万魔之子，受圣天使所感化。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 3900000000;
        AttCD = 2.6;
        costGold_GuYong = 0;
        costGold_AddATK = 40000000000000;
        costGold_costAttCD = 40000000000000;
        ziYuan = 4;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 3500;
        costZiYuan_costAttCD = 3500;
        isBeGuYong = false;
        Skills[0] = skill_GuangYuAn;
        Skills[1] = skill_WanMoZhiLi;
        Skills[2] = skill_WanZhu;
        AddHowATK = 1950000000;
        QuanZhong = 20;
    }
}
