/// <summary>
/// Soldier with ATK 1.71e7 and AttCD 1.5. Hiring costs 2.8e11 gold and 750 of ziYuan 5. Slots 0 and
/// 1 hold Skill_FengSheng_Class and Skill_FengShou_Class, and QuanZhong is 19.
/// </summary>
public class soldier_fengShouTianShi_Class : BaseSoldierClass
{
    Skill_FengSheng_Class skill_FengSheng = new Skill_FengSheng_Class();
    Skill_FengShou_Class skill_FengShou = new Skill_FengShou_Class();
    public soldier_fengShouTianShi_Class()
    {
        Name = "丰收天使";
        Description = "带来丰收的天使，让资源源源不断。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 17100000;
        AttCD = 1.5;
        costGold_GuYong = 280000000000;
        ziYuan = 5;
        costZiYuan_GuYong = 750;
        isBeGuYong = false;
        Skills[0] = skill_FengSheng;
        Skills[1] = skill_FengShou;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 19;
    }
}
