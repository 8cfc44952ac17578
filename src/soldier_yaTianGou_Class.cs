/// <summary>
/// Builds a level-1 unit with ATK 701000 and AttCD 1.0. It is hired for 3900000000 gold, above
/// int's maximum, and costZiYuan_GuYong 360. Two skills fill Skills slots 0 and 1, and QuanZhong is
/// 23.
/// </summary>
public class soldier_yaTianGou_Class : BaseSoldierClass
{
    Skill_YaoLi_Class skill_YaoLi = new Skill_YaoLi_Class();
    Skill_TunYue_Class skill_TunYue = new Skill_TunYue_Class();
    public soldier_yaTianGou_Class()
    {
        Name = "鸦天狗";
        Description = "传说中能吞下月亮的天狗妖怪。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 701000;
        AttCD = 1.0;
        costGold_GuYong = 3900000000;
        ziYuan = 4;
        costZiYuan_GuYong = 360;
        isBeGuYong = false;
        Skills[0] = skill_YaoLi;
        Skills[1] = skill_TunYue;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 23;
    }
}
