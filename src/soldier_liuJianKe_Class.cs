/// <summary>
/// Soldier with ATK 2.26e6 and AttCD 0.8. Hiring costs 3.3e10 gold and 520 of ziYuan 1. Slot 0's
/// 一刀流 raises its chance to 25 when a slot holds an unlocked skill named 心流, and slot 1 holds
/// Skill_XinLiu_Class.
/// </summary>
public class soldier_liuJianKe_Class : BaseSoldierClass
{
    Skill_YiDaoLiu_Class skill_YiDaoLiu = new Skill_YiDaoLiu_Class();
    Skill_XinLiu_Class skill_XinLiu = new Skill_XinLiu_Class();
    public soldier_liuJianKe_Class()
    {
        Name = "柳剑客";
        Description = "修习一刀流的剑客，剑意如柳，心无旁骛。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 2260000;
        AttCD = 0.8;
        costGold_GuYong = 33000000000;
        ziYuan = 1;
        costZiYuan_GuYong = 520;
        isBeGuYong = false;
        Skills[0] = skill_YiDaoLiu;
        Skills[1] = skill_XinLiu;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 21;
    }
}
