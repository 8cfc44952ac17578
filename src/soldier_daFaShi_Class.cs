/// <summary>
/// Soldier with ATK 4.63e8 and AttCD 2.5. Hiring costs 2e13 gold and 1600 of ziYuan 4. Slots 0 and
/// 1 hold Skill_MoFaTianMu_Class and Skill_MoFaLingYu_Class, and QuanZhong is 15.
/// </summary>
public class soldier_daFaShi_Class : BaseSoldierClass
{
    Skill_MoFaTianMu_Class skill_MoFaTianMu = new Skill_MoFaTianMu_Class();
    Skill_MoFaLingYu_Class skill_MoFaLingYu = new Skill_MoFaLingYu_Class();
    public soldier_daFaShi_Class()
    {
        Name = "大法师";
        Description = "精通各系魔法的大法师，时之魔阵的守护者。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 463000000;
        AttCD = 2.5;
        costGold_GuYong = 20000000000000;
        ziYuan = 4;
        costZiYuan_GuYong = 1600;
        isBeGuYong = false;
        Skills[0] = skill_MoFaTianMu;
        Skills[1] = skill_MoFaLingYu;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 15;
    }
}
