/// <summary>
/// Builds a level-1 unit with ATK 2700000000, which exceeds int's maximum of 2147483647, so ATK
/// cannot be an int field. It has AttCD 1.8 and is hired for 500000000000000 gold and
/// costZiYuan_GuYong 2800, with two skills and QuanZhong 12.
/// </summary>
public class soldier_shengTianShi_Class : BaseSoldierClass
{
    Skill_ShenShengJiaChi_Class skill_ShenShengJiaChi = new Skill_ShenShengJiaChi_Class();
    Skill_ShengJieZhiLi_Class skill_ShengJieZhiLi = new Skill_ShengJieZhiLi_Class();
    public soldier_shengTianShi_Class()
    {
        Name = "圣天使";
        Description = "至高圣洁的天使，连万魔之子也被她感化。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 2700000000;
        AttCD = 1.8;
        costGold_GuYong = 500000000000000;
        ziYuan = 5;
        costZiYuan_GuYong = 2800;
        isBeGuYong = false;
        Skills[0] = skill_ShenShengJiaChi;
        Skills[1] = skill_ShengJieZhiLi;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 12;
    }
}
