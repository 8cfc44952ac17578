/// <summary>
/// Soldier with ATK 12 and AttCD 1.2. Hiring costs 150 gold and 10 of ziYuan 0. All three skill
/// slots are filled, with Skill_PengRen_Class, Skill_ShiLiang_Class and Skill_ShenZhiChuShi_Class,
/// and QuanZhong is 39.
/// </summary>
public class soldier_chuZiZhanShi_Class : BaseSoldierClass
{
    Skill_PengRen_Class skill_PengRen = new Skill_PengRen_Class();
    Skill_ShiLiang_Class skill_ShiLiang = new Skill_ShiLiang_Class();
    Skill_ShenZhiChuShi_Class skill_ShenZhiChuShi = new Skill_ShenZhiChuShi_Class();
    public soldier_chuZiZhanShi_Class()
    {
        Name = "厨子战士";
        Description = "军中大厨，锅铲既能做饭也能打仗。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 12;
        AttCD = 1.2;
        costGold_GuYong = 150;
        ziYuan = 0;
        costZiYuan_GuYong = 10;
        isBeGuYong = false;
        Skills[0] = skill_PengRen;
        Skills[1] = skill_ShiLiang;
        Skills[2] = skill_ShenZhiChuShi;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 39;
    }
}
