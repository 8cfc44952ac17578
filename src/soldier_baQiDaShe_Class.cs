/// <summary>
/// Free-to-hire soldier with ATK 7.2e8 and AttCD 2.4. Each attack or speed upgrade costs 9e12 gold
/// and 1500 of ziYuan 4, and AddHowATK is half the base ATK. Slots 0 and 1 hold Skill_BaQi_Class
/// and Skill_KuangBaoJueXing_Class.
/// </summary>
public class soldier_baQiDaShe_Class : BaseSoldierClass
{
    Skill_BaQi_Class skill_BaQi = new Skill_BaQi_Class();
    Skill_KuangBaoJueXing_Class skill_KuangBaoJueXing = new Skill_KuangBaoJueXing_Class();
    public soldier_baQiDaShe_Class()
    {
        Name = "八岐大蛇";
        Description = "远古凶兽，拥有传说剑卫后，才能将其制服。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 720000000;
        AttCD = 2.4;
        costGold_GuYong = 0;
        costGold_AddATK = 9000000000000;
        costGold_costAttCD = 9000000000000;
        ziYuan = 4;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 1500;
        costZiYuan_costAttCD = 1500;
        isBeGuYong = false;
        Skills[0] = skill_BaQi;
        Skills[1] = skill_KuangBaoJueXing;
        AddHowATK = 360000000;
        QuanZhong = 20;
    }
}
