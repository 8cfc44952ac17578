/// <summary>
/// Soldier with ATK 130 and AttCD 0.8. Hiring costs 10000 gold and 30 of ziYuan 0. Slots 0 and 1
/// hold Skill_ShiNeng_Class and Skill_LiangGenXiangJiao_Class, and QuanZhong is 35.
/// </summary>
public class soldier_houZiZhanShi_Class : BaseSoldierClass
{
    Skill_ShiNeng_Class skill_ShiNeng = new Skill_ShiNeng_Class();
    Skill_LiangGenXiangJiao_Class skill_LiangGenXiangJiao = new Skill_LiangGenXiangJiao_Class();
    public soldier_houZiZhanShi_Class()
    {
        Name = "猴子战士";
        Description = "爱吃香蕉的猴子战士，身手敏捷。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 130;
        AttCD = 0.8;
        costGold_GuYong = 10000;
        ziYuan = 0;
        costZiYuan_GuYong = 30;
        isBeGuYong = false;
        Skills[0] = skill_ShiNeng;
        Skills[1] = skill_LiangGenXiangJiao;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 35;
    }
}
