/// <summary>
/// Builds a level-1 unit with ATK 100 and AttCD 1.2, hired for zero gold and zero ziYuan. Each
/// upgrade costs 2000 gold, and AddHowATK is set here to 50, half the base ATK. Two skills fill
/// Skills slots 0 and 1.
/// </summary>
public class soldier_maoShangRen_Class : BaseSoldierClass
{
    Skill_LiXi_Class skill_LiXi = new Skill_LiXi_Class();
    Skill_LianJin_Class skill_LianJin = new Skill_LianJin_Class();
    public soldier_maoShangRen_Class()
    {
        Name = "猫商人";
        Description = "能帮你理财的猫商人。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 100;
        AttCD = 1.2;
        costGold_GuYong = 0;
        costGold_AddATK = 2000;
        costGold_costAttCD = 2000;
        ziYuan = 6;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 0;
        costZiYuan_costAttCD = 0;
        isBeGuYong = false;
        Skills[0] = skill_LiXi;
        Skills[1] = skill_LianJin;
        AddHowATK = 50;
        QuanZhong = 20;
    }
}
