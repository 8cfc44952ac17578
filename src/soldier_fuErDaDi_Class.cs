/// <summary>
/// Free-to-hire soldier with ATK 5e9 and AttCD 2.5. Each upgrade costs 5e13 gold and 4000 of ziYuan
/// 1, and AddHowATK is 2.5e9, half the base ATK. All three slots are filled; the last,
/// Skill_ZhanZhengZhiXin_Class, adds 0.1 to all seven element multipliers when it runs.
/// </summary>
public class soldier_fuErDaDi_Class : BaseSoldierClass
{
    Skill_LiLiangJvJian_Class skill_LiLiangJvJian = new Skill_LiLiangJvJian_Class();
    Skill_TongJun_Class skill_TongJun = new Skill_TongJun_Class();
    Skill_ZhanZhengZhiXin_Class skill_ZhanZhengZhiXin = new Skill_ZhanZhengZhiXin_Class();
    public soldier_fuErDaDi_Class()
    {
        Name = "弗尔大帝";
        Description = "人类的传奇，西方大陆的统治者，弗尔大帝。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 5000000000;
        AttCD = 2.5;
        costGold_GuYong = 0;
        costGold_AddATK = 50000000000000;
        costGold_costAttCD = 50000000000000;
        ziYuan = 1;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 4000;
        costZiYuan_costAttCD = 4000;
        isBeGuYong = false;
        Skills[0] = skill_LiLiangJvJian;
        Skills[1] = skill_TongJun;
        Skills[2] = skill_ZhanZhengZhiXin;
        AddHowATK = 2500000000;
        QuanZhong = 20;
    }
}
