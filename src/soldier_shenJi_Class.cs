/// <summary>
/// Builds a level-1 unit that costs nothing to hire. Each upgrade costs 5000000000000 gold and 2000
/// ziYuan. AddHowATK is set directly to 125000000, half of its base ATK of 250000000. Two skills
/// fill Skills slots 0 and 1, and QuanZhong is 20.
/// </summary>
public class soldier_shenJi_Class : BaseSoldierClass
{
    Skill_JinJi_Class skill_JinJi = new Skill_JinJi_Class();
    Skill_JiMingPoXiao_Class skill_JiMingPoXiao = new Skill_JiMingPoXiao_Class();
    public soldier_shenJi_Class()
    {
        Name = "神鸡";
        Description = "神兽之一，能带来无尽的财富。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 250000000;
        AttCD = 1.0;
        costGold_GuYong = 0;
        costGold_AddATK = 5000000000000;
        costGold_costAttCD = 5000000000000;
        ziYuan = 5;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 2000;
        costZiYuan_costAttCD = 2000;
        isBeGuYong = false;
        Skills[0] = skill_JinJi;
        Skills[1] = skill_JiMingPoXiao;
        AddHowATK = 125000000;
        QuanZhong = 20;
    }
}
