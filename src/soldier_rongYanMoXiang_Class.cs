/// <summary>
/// Builds a level-1 unit with ATK 68700000 and a slow AttCD of 3.0. Its hire price of 820000000000
/// gold is beyond int range, so costGold_GuYong must be a wider type. Two skills fill slots 0 and
/// 1, and QuanZhong is 18.
/// </summary>
public class soldier_rongYanMoXiang_Class : BaseSoldierClass
{
    Skill_RongYanJianZao_Class skill_RongYanJianZao = new Skill_RongYanJianZao_Class();
    Skill_YuJin_Class skill_YuJin = new Skill_YuJin_Class();
    public soldier_rongYanMoXiang_Class()
    {
        Name = "熔岩魔像";
        Description = "由滚烫熔岩铸成的巨大魔像。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 68700000;
        AttCD = 3.0;
        costGold_GuYong = 820000000000;
        ziYuan = 3;
        costZiYuan_GuYong = 900;
        isBeGuYong = false;
        Skills[0] = skill_RongYanJianZao;
        Skills[1] = skill_YuJin;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 18;
    }
}
