/// <summary>
/// Builds a level-1 unit with ATK 18 and AttCD 0.9, hired for 420 gold and costZiYuan_GuYong 10. It
/// has a single skill in Skills slot 0 and QuanZhong 38.
/// </summary>
public class soldier_nvGongShou_Class : BaseSoldierClass
{
    Skill_ZhunXinYiJi_Class skill_ZhunXinYiJi = new Skill_ZhunXinYiJi_Class();
    public soldier_nvGongShou_Class()
    {
        Name = "女弓手";
        Description = "百步穿杨的女弓手，箭无虚发。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 18;
        AttCD = 0.9;
        costGold_GuYong = 420;
        ziYuan = 1;
        costZiYuan_GuYong = 10;
        isBeGuYong = false;
        Skills[0] = skill_ZhunXinYiJi;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 38;
    }
}
