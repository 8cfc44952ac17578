/// <summary>
/// Free-to-hire soldier with ATK 1.6e9 and AttCD 1.6. Each attack or speed upgrade costs 2e13 gold
/// and 3000 of ziYuan 5, and AddHowATK is half the base ATK. Slots 0 and 1 hold
/// Skill_QuanNeng_Class and Skill_LiLiangYongXian_Class.
/// </summary>
public class soldier_baiLongJv_Class : BaseSoldierClass
{
    Skill_QuanNeng_Class skill_QuanNeng = new Skill_QuanNeng_Class();
    Skill_LiLiangYongXian_Class skill_LiLiangYongXian = new Skill_LiLiangYongXian_Class();
    public soldier_baiLongJv_Class()
    {
        Name = "白龙驹";
        Description = "傲视万物的圣空龙化身。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 1600000000;
        AttCD = 1.6;
        costGold_GuYong = 0;
        costGold_AddATK = 20000000000000;
        costGold_costAttCD = 20000000000000;
        ziYuan = 5;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 3000;
        costZiYuan_costAttCD = 3000;
        isBeGuYong = false;
        Skills[0] = skill_QuanNeng;
        Skills[1] = skill_LiLiangYongXian;
        AddHowATK = 800000000;
        QuanZhong = 20;
    }
}
