/// <summary>
/// Builds a level-1 unit with ATK 32, AttCD 0.8 and ziYuan 1, hired for 1200 gold and
/// costZiYuan_GuYong 15. Like soldier_wanZhiEMo_Class, it fills three Skills slots, 0 to 2, each
/// holding a skill object created per instance, and it has QuanZhong 37.
/// </summary>
public class soldier_nvDaoKe_Class : BaseSoldierClass
{
    Skill_ChengZhangOne_Class skill_ChengZhangOne = new Skill_ChengZhangOne_Class();
    Skill_ChengZhangTwo_Class skill_ChengZhangTwo = new Skill_ChengZhangTwo_Class();
    Skill_ChongFeng_Class skill_ChongFeng = new Skill_ChongFeng_Class();
    public soldier_nvDaoKe_Class()
    {
        Name = "女刀客";
        Description = "出身神圣教会的女刀客，身经百战的老兵。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 32;
        AttCD = 0.8;
        costGold_GuYong = 1200;
        ziYuan = 1;
        costZiYuan_GuYong = 15;
        isBeGuYong = false;
        Skills[0] = skill_ChengZhangOne;
        Skills[1] = skill_ChengZhangTwo;
        Skills[2] = skill_ChongFeng;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 37;
    }
}
