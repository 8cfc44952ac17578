/// <summary>
/// Soldier with ATK 6.3e9 and AttCD 1.8, free to hire. Each attack or speed upgrade costs 8e13 gold
/// and 4000 of ziYuan 3, and AddHowATK is half the base ATK. Slot 0 holds the 炎主 trait.
/// </summary>
public class soldier_YuanGuHuoNiao_Class : BaseSoldierClass
{
    Skill_YanZhu_Class skill_YanZhu = new Skill_YanZhu_Class();
    public soldier_YuanGuHuoNiao_Class()
    {
        Name = "远古火鸟";
        Description = "前往远古世界的钥匙。雇佣时，随机获得2个技能。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 6300000000;
        AttCD = 1.8;
        costGold_GuYong = 0;
        costGold_AddATK = 80000000000000;
        costGold_costAttCD = 80000000000000;
        ziYuan = 3;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 4000;
        costZiYuan_costAttCD = 4000;
        isBeGuYong = false;
        Skills[0] = skill_YanZhu;
        //Skills[1]、Skills[2] 在雇佣时随机获得（C_pan_GuYong.toGuYong）
        AddHowATK = 3150000000;
        QuanZhong = 20;
    }
}
