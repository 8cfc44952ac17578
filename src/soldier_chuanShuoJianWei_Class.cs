/// <summary>
/// Soldier with ATK 4.47e8 and AttCD 1.2. Hiring costs 5.9e13 gold and 1900 of ziYuan 1. Its only
/// skill is Skill_ChuanShuoZhiJian_Class in slot 0, and QuanZhong is 14.
/// </summary>
public class soldier_chuanShuoJianWei_Class : BaseSoldierClass
{
    Skill_ChuanShuoZhiJian_Class skill_ChuanShuoZhiJian = new Skill_ChuanShuoZhiJian_Class();
    public soldier_chuanShuoJianWei_Class()
    {
        Name = "传说剑卫";
        Description = "守护传说之剑的剑卫。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 447000000;
        AttCD = 1.2;
        costGold_GuYong = 59000000000000;
        ziYuan = 1;
        costZiYuan_GuYong = 1900;
        isBeGuYong = false;
        Skills[0] = skill_ChuanShuoZhiJian;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 14;
    }
}
