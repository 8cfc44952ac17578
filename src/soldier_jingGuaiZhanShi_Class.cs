/// <summary>
/// Soldier with ATK 330 and AttCD 1.0. Hiring costs 30000 gold and 40 of ziYuan 1. Its single skill
/// is Skill_LueDuo_Class, and QuanZhong is 34.
/// </summary>
public class soldier_jingGuaiZhanShi_Class : BaseSoldierClass
{
    Skill_LueDuo_Class skill_LueDuo = new Skill_LueDuo_Class();
    public soldier_jingGuaiZhanShi_Class()
    {
        Name = "精怪战士";
        Description = "森林里的精怪，见到闪闪发光的东西就想抢。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 330;
        AttCD = 1.0;
        costGold_GuYong = 30000;
        ziYuan = 1;
        costZiYuan_GuYong = 40;
        isBeGuYong = false;
        Skills[0] = skill_LueDuo;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 34;
    }
}
