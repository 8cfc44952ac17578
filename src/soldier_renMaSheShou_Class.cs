/// <summary>
/// Builds a level-1 unit with ATK 2390, AttCD 0.9 and ziYuan 0, hired for 750000 gold and
/// costZiYuan_GuYong 80. Two per-instance skill objects fill Skills slots 0 and 1, and it has
/// QuanZhong 31.
/// </summary>
public class soldier_renMaSheShou_Class : BaseSoldierClass
{
    Skill_JiDong_Class skill_JiDong = new Skill_JiDong_Class();
    Skill_YiDongSheJi_Class skill_YiDongSheJi = new Skill_YiDongSheJi_Class();
    public soldier_renMaSheShou_Class()
    {
        Name = "人马射手";
        Description = "半人半马的射手，能在奔跑中精准射击。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 2390;
        AttCD = 0.9;
        costGold_GuYong = 750000;
        ziYuan = 0;
        costZiYuan_GuYong = 80;
        isBeGuYong = false;
        Skills[0] = skill_JiDong;
        Skills[1] = skill_YiDongSheJi;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 31;
    }
}
