/// <summary>
/// Soldier with ATK 1.2e8 and AttCD 1.3. Hiring costs 6.9e12 gold and 1300 of ziYuan 5. Its single
/// skill is Skill_ChengJie_Class in slot 0, and QuanZhong is 16.
/// </summary>
public class soldier_chengJieTianShi_Class : BaseSoldierClass
{
    Skill_ChengJie_Class skill_ChengJie = new Skill_ChengJie_Class();
    public soldier_chengJieTianShi_Class()
    {
        Name = "惩戒天使";
        Description = "天界长老，代天惩戒一切邪恶。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 120000000;
        AttCD = 1.3;
        costGold_GuYong = 6900000000000;
        ziYuan = 5;
        costZiYuan_GuYong = 1300;
        isBeGuYong = false;
        Skills[0] = skill_ChengJie;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 16;
    }
}
