/// <summary>
/// Builds a level-1 unit with ATK 1450000000 and AttCD 3.2 that costs nothing to hire. Each upgrade
/// costs 11000000000000 gold and 2500 ziYuan, and AddHowATK is set directly to 725000000, half the
/// base ATK. Two skills fill Skills slots 0 and 1.
/// </summary>
public class soldier_shiZhiMoShen_Class : BaseSoldierClass
{
    Skill_GuoQuChongXian_Class skill_GuoQuChongXian = new Skill_GuoQuChongXian_Class();
    Skill_WeiLaiLinJin_Class skill_WeiLaiLinJin = new Skill_WeiLaiLinJin_Class();
    public soldier_shiZhiMoShen_Class()
    {
        Name = "时之魔神";
        Description = "掌控时间奥妙的魔神，由大法师通过时之魔阵，召唤现身。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 1450000000;
        AttCD = 3.2;
        costGold_GuYong = 0;
        costGold_AddATK = 11000000000000;
        costGold_costAttCD = 11000000000000;
        ziYuan = 4;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 2500;
        costZiYuan_costAttCD = 2500;
        isBeGuYong = false;
        Skills[0] = skill_GuoQuChongXian;
        Skills[1] = skill_WeiLaiLinJin;
        AddHowATK = 725000000;
        QuanZhong = 20;
    }
}
