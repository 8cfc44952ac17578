/// <summary>
/// Builds a level-1 unit with ATK 21500, AttCD 1.0 and ziYuan 3, hired for 19000000 gold and
/// costZiYuan_GuYong 150. Two per-instance skill objects fill Skills slots 0 and 1, and QuanZhong
/// is 28.
/// </summary>
public class soldier_xiaoRenHuoJianShi_Class : BaseSoldierClass
{
    Skill_YanJian_Class skill_YanJian = new Skill_YanJian_Class();
    Skill_HuoYanBengFa_Class skill_HuoYanBengFa = new Skill_HuoYanBengFa_Class();
    public soldier_xiaoRenHuoJianShi_Class()
    {
        Name = "小人火剑士";
        Description = "小人族的火剑士，剑身燃着不灭的火焰。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 21500;
        AttCD = 1.0;
        costGold_GuYong = 19000000;
        ziYuan = 3;
        costZiYuan_GuYong = 150;
        isBeGuYong = false;
        Skills[0] = skill_YanJian;
        Skills[1] = skill_HuoYanBengFa;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 28;
    }
}
