/// <summary>
/// Builds a level-1 unit with ATK 244000 and AttCD 1.4, hired for 460000000 gold and
/// costZiYuan_GuYong 260. It has a single skill in Skills slot 0 and QuanZhong 25.
/// </summary>
public class soldier_xiaoRenMoDaoShi_Class : BaseSoldierClass
{
    Skill_MoChuang_Class skill_MoChuang = new Skill_MoChuang_Class();
    public soldier_xiaoRenMoDaoShi_Class()
    {
        Name = "小人魔导士";
        Description = "小人族的魔导士，能以魔力改造同伴。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 244000;
        AttCD = 1.4;
        costGold_GuYong = 460000000;
        ziYuan = 4;
        costZiYuan_GuYong = 260;
        isBeGuYong = false;
        Skills[0] = skill_MoChuang;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 25;
    }
}
