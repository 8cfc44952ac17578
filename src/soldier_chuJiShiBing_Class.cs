/// <summary>
/// Cheapest entry soldier here: ATK 5, AttCD 1.0, hired for 50 gold and no ziYuan. Slots 0 and 1
/// hold Skill_JingYan_Class and Skill_ChuanShouJingYan_Class, and QuanZhong 40 is the largest among
/// these soldiers.
/// </summary>
public class soldier_chuJiShiBing_Class : BaseSoldierClass
{
    Skill_JingYan_Class skill_JingYan = new Skill_JingYan_Class();
    Skill_ChuanShouJingYan_Class skill_ChuanShouJingYan = new Skill_ChuanShouJingYan_Class();
    public soldier_chuJiShiBing_Class()
    {
        Name = "初级士兵";
        Description = "刚入伍的新兵，假以时日会变成战场老司机。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 5;
        AttCD = 1.0;
        costGold_GuYong = 50;
        ziYuan = 0;
        costZiYuan_GuYong = 0;
        isBeGuYong = false;
        Skills[0] = skill_JingYan;
        Skills[1] = skill_ChuanShouJingYan;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 40;
    }
}
