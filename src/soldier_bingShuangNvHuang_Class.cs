/// <summary>
/// Soldier with ATK 1.64e9 and AttCD 2.2. Hiring costs 1.7e14 gold and 2300 of ziYuan 2, but
/// upgrade costs and AddHowATK are not set here. Slots 0 and 1 hold Skill_BingHunFuLi_Class and
/// Skill_BingFengShiJie_Class, and QuanZhong is 13.
/// </summary>
public class soldier_bingShuangNvHuang_Class : BaseSoldierClass
{
    Skill_BingHunFuLi_Class skill_BingHunFuLi = new Skill_BingHunFuLi_Class();
    Skill_BingFengShiJie_Class skill_BingFengShiJie = new Skill_BingFengShiJie_Class();
    public soldier_bingShuangNvHuang_Class()
    {
        Name = "冰霜女皇";
        Description = "万霜之母，冰之国度的女皇。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 1640000000;
        AttCD = 2.2;
        costGold_GuYong = 170000000000000;
        ziYuan = 2;
        costZiYuan_GuYong = 2300;
        isBeGuYong = false;
        Skills[0] = skill_BingHunFuLi;
        Skills[1] = skill_BingFengShiJie;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 13;
    }
}
