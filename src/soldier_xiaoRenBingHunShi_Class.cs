/// <summary>
/// Builds a level-1 unit with ATK 47500 and AttCD 1.1, hired for 54000000 gold and
/// costZiYuan_GuYong 180. It has a single skill in Skills slot 0 and QuanZhong 27.
/// </summary>
public class soldier_xiaoRenBingHunShi_Class : BaseSoldierClass
{
    Skill_JiSuLengQue_Class skill_JiSuLengQue = new Skill_JiSuLengQue_Class();
    public soldier_xiaoRenBingHunShi_Class()
    {
        Name = "小人冰魂使";
        Description = "小人族的冰魂使，能感知每一缕新生的冰霜。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 47500;
        AttCD = 1.1;
        costGold_GuYong = 54000000;
        ziYuan = 2;
        costZiYuan_GuYong = 180;
        isBeGuYong = false;
        Skills[0] = skill_JiSuLengQue;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 27;
    }
}
