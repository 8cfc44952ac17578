/// <summary>
/// Builds a level-1 unit with ATK 89 and AttCD 1.1. It is hired for costGold_GuYong 3600 and
/// costZiYuan_GuYong 20. Each instance creates its own two skill objects, which fill Skills slots 0
/// and 1, and it has QuanZhong 36.
/// </summary>
public class soldier_luZhanShi_Class : BaseSoldierClass
{
    Skill_CongHui_Class skill_CongHui = new Skill_CongHui_Class();
    Skill_LuShenDeJiaoHui_Class skill_LuShenDeJiaoHui = new Skill_LuShenDeJiaoHui_Class();
    public soldier_luZhanShi_Class()
    {
        Name = "鹿战士";
        Description = "受过鹿神教诲的战士，聪慧过人，乐于指点他人。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 89;
        AttCD = 1.1;
        costGold_GuYong = 3600;
        ziYuan = 0;
        costZiYuan_GuYong = 20;
        isBeGuYong = false;
        Skills[0] = skill_CongHui;
        Skills[1] = skill_LuShenDeJiaoHui;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 36;
    }
}
