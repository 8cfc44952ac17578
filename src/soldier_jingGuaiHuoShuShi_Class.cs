/// <summary>
/// Soldier with ATK 990 and AttCD 1.5. Hiring costs 89000 gold and 50 of ziYuan 3. All three slots
/// are filled, with Skill_LieYanShu_Class, Skill_DaShangRen_Class and Skill_DaMoBao_Class, and
/// QuanZhong is 33.
/// </summary>
public class soldier_jingGuaiHuoShuShi_Class : BaseSoldierClass
{
    Skill_LieYanShu_Class skill_LieYanShu = new Skill_LieYanShu_Class();
    Skill_DaShangRen_Class skill_DaShangRen = new Skill_DaShangRen_Class();
    Skill_DaMoBao_Class skill_DaMoBao = new Skill_DaMoBao_Class();
    public soldier_jingGuaiHuoShuShi_Class()
    {
        Name = "精怪火术士";
        Description = "萌萌的精怪火术士，擅长各种元素小把戏。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 990;
        AttCD = 1.5;
        costGold_GuYong = 89000;
        ziYuan = 3;
        costZiYuan_GuYong = 50;
        isBeGuYong = false;
        Skills[0] = skill_LieYanShu;
        Skills[1] = skill_DaShangRen;
        Skills[2] = skill_DaMoBao;
        //AddHowATK 和升级花费由 C_Date.firstSetGuYong 按一半设定
        QuanZhong = 33;
    }
}
