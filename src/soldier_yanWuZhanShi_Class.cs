/// <summary>
/// Builds a level-1 unit with ATK 5330, AttCD 1.0 and ziYuan 3, hired for 2200000 gold and
/// costZiYuan_GuYong 100. Two per-instance skill objects fill Skills slots 0 and 1, and QuanZhong
/// is 30.
/// </summary>
public class soldier_yanWuZhanShi_Class : BaseSoldierClass
{
    Skill_JieShi_Class skill_JieShi = new Skill_JieShi_Class();
    Skill_ShiYan_Class skill_ShiYan = new Skill_ShiYan_Class();
    public soldier_yanWuZhanShi_Class()
    {
        Name = "烟雾战士";
        Description = "来无影去无踪的烟雾战士，善于借势而为。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 5330;
        AttCD = 1.0;
        costGold_GuYong = 2200000;
        ziYuan = 3;
        costZiYuan_GuYong = 100;
        isBeGuYong = false;
        Skills[0] = skill_JieShi;
        Skills[1] = skill_ShiYan;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 30;
    }
}
