/// <summary>
/// Builds the weakest level-1 unit, with ATK 3 and AttCD 1.0, free to hire. Each upgrade costs 10
/// gold and no ziYuan. AddHowATK is set to 2 rather than an exact half of 3, which would be 1.5.
/// Two skills fill Skills slots 0 and 1.
/// </summary>
public class soldier_xiaoYongZhe_Class : BaseSoldierClass
{
    Skill_QianNengJiFa_Class skill_QianNengJiFa = new Skill_QianNengJiFa_Class();
    Skill_TianXuanZhiRen skill_TianXuanZhiRen = new Skill_TianXuanZhiRen();
    public soldier_xiaoYongZhe_Class()
    {
        Name = "小勇者";
        Description = "怀揣勇者之梦的少年，冒险从这里开始。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 3;
        AttCD = 1.0;
        costGold_GuYong = 0;
        costGold_AddATK = 10;
        costGold_costAttCD = 10;
        ziYuan = 6;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 0;
        costZiYuan_costAttCD = 0;
        isBeGuYong = false;
        Skills[0] = skill_QianNengJiFa;
        Skills[1] = skill_TianXuanZhiRen;
        AddHowATK = 2;
        QuanZhong = 20;
    }
}
