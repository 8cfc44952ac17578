/// <summary>
/// Soldier with ATK 2.82e6 and AttCD 2.0. Hiring costs 1.1e10 gold and 430 of ziYuan 0. All three
/// skill slots are filled, with Skill_BaQi_Class, Skill_BaoFu_Class and Skill_DuLiQianKun, and
/// QuanZhong is 22.
/// </summary>
public class soldier_chiEGui_Class : BaseSoldierClass
{
    Skill_BaQi_Class skill_BaQi = new Skill_BaQi_Class();
    Skill_BaoFu_Class skill_BaoFu = new Skill_BaoFu_Class();
    Skill_DuLiQianKun skill_DuLiQianKun = new Skill_DuLiQianKun();
    public soldier_chiEGui_Class()
    {
        Name = "赤恶鬼";
        Description = "赤恶鬼将，力大无穷，饭量也大得惊人。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 2820000;
        AttCD = 2.0;
        costGold_GuYong = 11000000000;
        ziYuan = 0;
        costZiYuan_GuYong = 430;
        isBeGuYong = false;
        Skills[0] = skill_BaQi;
        Skills[1] = skill_BaoFu;
        Skills[2] = skill_DuLiQianKun;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 22;
    }
}
