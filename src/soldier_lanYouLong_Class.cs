/// <summary>
/// Free-to-hire soldier with ATK 2.4e9 and AttCD 2.0. Each upgrade costs 2.5e13 gold and 3000 of
/// ziYuan 2, and AddHowATK is 1.2e9. Slot 1's skill raises the frost multiplier by 0.2 and shortens
/// the frost production interval.
/// </summary>
public class soldier_lanYouLong_Class : BaseSoldierClass
{
    Skill_MoPao_Class skill_MoPao = new Skill_MoPao_Class();
    Skill_YongDongZhiXin_Class skill_YongDongZhiXin = new Skill_YongDongZhiXin_Class();
    public soldier_lanYouLong_Class()
    {
        Name = "蓝幼龙";
        Description = "冰之国度的国宝。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 2400000000;
        AttCD = 2.0;
        costGold_GuYong = 0;
        costGold_AddATK = 25000000000000;
        costGold_costAttCD = 25000000000000;
        ziYuan = 2;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 3000;
        costZiYuan_costAttCD = 3000;
        isBeGuYong = false;
        Skills[0] = skill_MoPao;
        Skills[1] = skill_YongDongZhiXin;
        AddHowATK = 1200000000;
        QuanZhong = 20;
    }
}
