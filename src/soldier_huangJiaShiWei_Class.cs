/// <summary>
/// Soldier with ATK 1720 and AttCD 1.3. Hiring costs 260000 gold and 60 of ziYuan 1. Its single
/// skill is Skill_DingTouChui_Class, and QuanZhong is 32.
/// </summary>
public class soldier_huangJiaShiWei_Class : BaseSoldierClass
{
    Skill_DingTouChui_Class skill_DingTouChui = new Skill_DingTouChui_Class();
    public soldier_huangJiaShiWei_Class()
    {
        Name = "皇家侍卫";
        Description = "守卫王城的皇家侍卫，一柄钉头锤从不离身。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 1720;
        AttCD = 1.3;
        costGold_GuYong = 260000;
        ziYuan = 1;
        costZiYuan_GuYong = 60;
        isBeGuYong = false;
        Skills[0] = skill_DingTouChui;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 32;
    }
}
