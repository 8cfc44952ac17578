/// <summary>
/// Builds a level-1 unit with ATK 75800 and the shortest AttCD of these soldiers, 0.7. It is hired
/// for 160000000 gold and costZiYuan_GuYong 220. Of its two skill objects, one goes into TeXing
/// rather than Skills, so only Skills slot 0 is filled.
/// </summary>
public class soldier_xiaoRenFengZhanShi_Class : BaseSoldierClass
{
    Skill_FengZhiZhanShi_Class skill_FengZhiZhanShi = new Skill_FengZhiZhanShi_Class();
    Skill_XiaoRenLingDaoZhe_Class skill_XiaoRenLingDaoZhe = new Skill_XiaoRenLingDaoZhe_Class();
    public soldier_xiaoRenFengZhanShi_Class()
    {
        Name = "小人风战士";
        Description = "小人战士中的佼佼者，快如疾风。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 75800;
        AttCD = 0.7;
        costGold_GuYong = 160000000;
        ziYuan = 1;
        costZiYuan_GuYong = 220;
        isBeGuYong = false;
        TeXing = skill_FengZhiZhanShi;
        Skills[0] = skill_XiaoRenLingDaoZhe;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 26;
    }
}
