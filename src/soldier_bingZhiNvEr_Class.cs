/// <summary>
/// Starter-scale soldier with ATK 200 and AttCD 1.0. Every gold cost is zero, and each upgrade
/// takes 20 of ziYuan 2. AddHowATK is 100, half the base ATK, and slots 0 and 1 hold
/// Skill_BingNv_Class and Skill_BingShe_Class.
/// </summary>
public class soldier_bingZhiNvEr_Class : BaseSoldierClass
{
    Skill_BingNv_Class skill_BingNv = new Skill_BingNv_Class();
    Skill_BingShe_Class skill_BingShe = new Skill_BingShe_Class();
    public soldier_bingZhiNvEr_Class()
    {
        Name = "冰之女儿";
        Description = "冰之女儿，不停地吹出冰花。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 200;
        AttCD = 1.0;
        costGold_GuYong = 0;
        costGold_AddATK = 0;
        costGold_costAttCD = 0;
        ziYuan = 2;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 20;
        costZiYuan_costAttCD = 20;
        isBeGuYong = false;
        Skills[0] = skill_BingNv;
        Skills[1] = skill_BingShe;
        AddHowATK = 100;
        QuanZhong = 20;
    }
}
