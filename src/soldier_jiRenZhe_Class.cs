/// <summary>
/// Soldier with ATK 210000 and AttCD 0.6, the shortest here. Hiring costs 1.3e9 gold and 300 of
/// ziYuan 1. Slots 0 and 1 hold Skill_JiSu_Class and Skill_LianZhan_Class.
/// </summary>
public class soldier_jiRenZhe_Class : BaseSoldierClass
{
    Skill_JiSu_Class skill_JiSu = new Skill_JiSu_Class();
    Skill_LianZhan_Class skill_LianZhan = new Skill_LianZhan_Class();
    public soldier_jiRenZhe_Class()
    {
        Name = "疾忍者";
        Description = "身法极快的忍者，出手只在一瞬之间。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 210000;
        AttCD = 0.6;
        costGold_GuYong = 1300000000;
        ziYuan = 1;
        costZiYuan_GuYong = 300;
        isBeGuYong = false;
        Skills[0] = skill_JiSu;
        Skills[1] = skill_LianZhan;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 24;
    }
}
