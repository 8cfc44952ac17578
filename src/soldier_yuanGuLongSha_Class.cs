/// <summary>
/// Builds a level-1 unit with ATK 8440000000 and AttCD 2.8. It has the largest hire price here,
/// 1400000000000000 gold, plus costZiYuan_GuYong 3400. Two skills fill Skills slots 0 and 1, and
/// QuanZhong is 12.
/// </summary>
public class soldier_yuanGuLongSha_Class : BaseSoldierClass
{
    Skill_YuanGuZhiQu_Class skill_YuanGuZhiQu = new Skill_YuanGuZhiQu_Class();
    Skill_PangDa_Class skill_PangDa = new Skill_PangDa_Class();
    public soldier_yuanGuLongSha_Class()
    {
        Name = "远古龙鲨";
        Description = "来自远古世界的巨兽，身躯庞大无比。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 8440000000;
        AttCD = 2.8;
        costGold_GuYong = 1400000000000000;
        ziYuan = 2;
        costZiYuan_GuYong = 3400;
        isBeGuYong = false;
        Skills[0] = skill_YuanGuZhiQu;
        Skills[1] = skill_PangDa;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 12;
    }
}
