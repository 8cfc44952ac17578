/// <summary>
/// Builds a level-1 unit with ATK 6810000 and AttCD 1.2, hired for 96000000000 gold and
/// costZiYuan_GuYong 620. It has a single skill in Skills slot 0 and QuanZhong 20.
/// </summary>
public class soldier_tianShiZhanShi_Class : BaseSoldierClass
{
    Skill_TianShiLianMeng_Class skill_TianShiLianMeng = new Skill_TianShiLianMeng_Class();
    public soldier_tianShiZhanShi_Class()
    {
        Name = "天使战士";
        Description = "天使联盟的先锋战士，她的到来让人们开始崇拜。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 6810000;
        AttCD = 1.2;
        costGold_GuYong = 96000000000;
        ziYuan = 5;
        costZiYuan_GuYong = 620;
        isBeGuYong = false;
        Skills[0] = skill_TianShiLianMeng;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 20;
    }
}
