/// <summary>
/// Builds a level-1 unit with ATK 36800000 and a quick AttCD of 0.8, hired for 2400000000000 gold
/// and costZiYuan_GuYong 1100. It has one skill in slot 0 and QuanZhong 17.
/// </summary>
public class soldier_yeJianKe_Class : BaseSoldierClass
{
    Skill_YeHun_Class skill_YeHun = new Skill_YeHun_Class();
    public soldier_yeJianKe_Class()
    {
        Name = "夜剑客";
        Description = "只在黑夜中出没的剑客。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 36800000;
        AttCD = 0.8;
        costGold_GuYong = 2400000000000;
        ziYuan = 4;
        costZiYuan_GuYong = 1100;
        isBeGuYong = false;
        Skills[0] = skill_YeHun;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 17;
    }
}
