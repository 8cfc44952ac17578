/// <summary>
/// Free-to-hire soldier with ATK 1.8e9 and AttCD 3.0. Each upgrade costs 1.4e13 gold and 3000 of
/// ziYuan 4, and AddHowATK is 9e8, half the base ATK. Slot 1 is the team-ATK burst skill, which
/// unlocks at level 100.
/// </summary>
public class soldier_jieFengMoNv_Class : BaseSoldierClass
{
    Skill_MoZhiChanDou_Class skill_MoZhiChanDou = new Skill_MoZhiChanDou_Class();
    Skill_ZhongJiAoYi_Class skill_ZhongJiAoYi = new Skill_ZhongJiAoYi_Class();
    public soldier_jieFengMoNv_Class()
    {
        Name = "解封魔女";
        Description = "蕴藏着禁忌能量的魔女，大法师偶然间解除了她的封印。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 1800000000;
        AttCD = 3.0;
        costGold_GuYong = 0;
        costGold_AddATK = 14000000000000;
        costGold_costAttCD = 14000000000000;
        ziYuan = 4;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 3000;
        costZiYuan_costAttCD = 3000;
        isBeGuYong = false;
        Skills[0] = skill_MoZhiChanDou;
        Skills[1] = skill_ZhongJiAoYi;
        AddHowATK = 900000000;
        QuanZhong = 20;
    }
}
