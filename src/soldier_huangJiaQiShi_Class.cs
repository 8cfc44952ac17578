/// <summary>
/// Soldier with ATK 17100 and AttCD 1.6. Hiring costs 6.4e6 gold and 120 of ziYuan 1. Slot 0 raises
/// the steel multiplier by 0.01 per attack upgrade, and slot 1 holds Skill_XieTongGongJi_Class.
/// </summary>
public class soldier_huangJiaQiShi_Class : BaseSoldierClass
{
    Skill_ZhongZhuang_Class skill_ZhongZhuang = new Skill_ZhongZhuang_Class();
    Skill_XieTongGongJi_Class skill_XieTongGongJi = new Skill_XieTongGongJi_Class();
    public soldier_huangJiaQiShi_Class()
    {
        Name = "皇家骑士";
        Description = "身披重甲的皇家骑士，王国最坚固的盾。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 17100;
        AttCD = 1.6;
        costGold_GuYong = 6400000;
        ziYuan = 1;
        costZiYuan_GuYong = 120;
        isBeGuYong = false;
        Skills[0] = skill_ZhongZhuang;
        Skills[1] = skill_XieTongGongJi;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 29;
    }
}
