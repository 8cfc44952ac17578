/*
 * Panel tests for soldier upgrades, evolution, resource buildings and relics. Open starts a scene
 * and waits for soldier rows. Said captures console output so tips can be checked. Row reads a
 * text field from a soldier row. Many expected numbers follow from the cost and price rules stated
 * in the tests and are traced where they are asserted.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// 面板：士兵升级、进化、资源建筑、圣器（雇佣见 CoreTests、RosterTests）。
/// </summary>
public class PanelTests
{
    static C_Date D { get { return C_Date.Instance; } }

    // 开局：等 C_Client 摆好小勇者那一行（读档也在那时）
    static void Open(Action open)
    {
        open();
        Play.Until(() => D.Soldier_imgs.Count > 0);
    }

    // 跑一步，返回这期间打印的（提示打印为 "Tips:..."）
    static string Said(Action step)
    {
        var said = new System.IO.StringWriter();
        System.IO.TextWriter old = Console.Out;
        Console.SetOut(said);
        // Console.Out is restored in finally even if step throws.
        try { step(); }
        finally { Console.SetOut(old); }
        return said.ToString();
    }

    static string Said(string command)
    {
        return Said(() => Program.Run(command));
    }

    static string Row(int i, string text)
    {
        // Row i is D.Soldier_imgs[i], and text names a child object such as txt_lv_num.
        return D.Soldier_imgs[i].transform.Find(text).GetComponent<UnityEngine.UI.Text>().text;
    }

    [Fact]
    public void TheSoldierPanelUpgradesTheSelectedRow()
    {
        Open(Play.NewRun);
        // With no row selected the upgrade does nothing and the level stays 1.
        Program.Run("call C_pan_Soldier.click_upATK");
        Assert.Equal(1, D.Soldiers[0].LV);
        Program.Run("click img_aSoldier(Clone)");
        Assert.Contains("info_txts1: 升级攻击力 等级 1", Play.Screen());
        Program.Run("call C_pan_Soldier.click_upATK");
        Program.Run("call C_pan_Soldier.click_Up_costAttCD");
        // 100 − 10 for attack − 11 for the interval (10 × 1.15 = 11.5, truncated) leaves 79, and
        // two upgrades bring the level to 3.
        Assert.Equal(79L, (long)D.Gold);
        Assert.Equal("3", Row(0, "txt_lv_num"));
        Assert.Equal("5", Row(0, "txt_atk_num"));
        Assert.Equal("0.99秒", Row(0, "txt_attcd_num"));
        Assert.Contains("info_txts3: 12", Play.Screen());
        D.Gold = 5;
        Assert.Contains("Tips:金币 不足。", Said("call C_pan_Soldier.click_upATK"));
        Assert.Equal(3, D.Soldiers[0].LV);
        // 资源不足：厨子战士升级要面包
        C_pan_GuYong.toGuYong(1);
        Play.Frames(0.05);
        Program.Run("click img_aSoldier(Clone)");
        Program.Run("click img_aSoldier(Clone) 1");
        D.Gold = 1000;
        Assert.Contains("Tips:面包不足。", Said("call C_pan_Soldier.click_Up_costAttCD"));
        D.ZiYuans[0] = 5;
        // 5 bread pays the interval upgrade exactly, leaving 0 and level 2.
        Program.Run("call C_pan_Soldier.click_Up_costAttCD");
        Assert.Equal(0L, (long)D.ZiYuans[0]);
        Assert.Equal(2, D.Soldiers[1].LV);
        // Clicking the selected row again clears the selection, so the info text disappears.
        Program.Run("click img_aSoldier(Clone) 1");
        Assert.DoesNotContain("info_txts1", Play.Screen());
    }

    [Fact]
    public void SoldierUpgradeCostsMultipliersLimitsAndMilestones()
    {
        Open(Play.NewRun);
        C_pan_GuYong.toGuYong(1);
        BaseSoldierClass s = D.Soldiers[1];
        // 每次升级两项金币花费各 +15%（截断），资源花费各 +6.5%（至少 +1）
        Assert.Equal(75L, s.costGold_AddATK);
        C_pan_Soldier.to_upATK(1);
        // 75 × 1.15 = 86.25 becomes 86 for both gold costs, and 5 × 1.065 = 5.325 rises by the
        // minimum of 1 to 6. Next, 86 × 1.15 = 98.9 becomes 98 and 6 × 1.065 = 6.39 becomes 7;
        // later 200 × 1.065 = 213.
        Assert.Equal(new long[] { 86, 86, 6, 6 }, new long[] { s.costGold_AddATK, s.costGold_costAttCD, s.costZiYuan_AddATK, s.costZiYuan_costAttCD });
        C_pan_Soldier.to_upAttCD(1);
        Assert.Equal(new long[] { 98, 98, 7, 7 }, new long[] { s.costGold_AddATK, s.costGold_costAttCD, s.costZiYuan_AddATK, s.costZiYuan_costAttCD });
        s.costZiYuan_AddATK = 200;
        C_pan_Soldier.to_upATK(1);
        Assert.Equal(213L, s.costZiYuan_AddATK);
        // 每第5次升级攻击力，增加量 +50%
        s.AddHowATK = 10;
        s.AddATK_LV = 4;
        // With AddATK_LV at 4 the next upgrade is the fifth, so AddHowATK grows from 10 to 15.
        C_pan_Soldier.to_upATK(1);
        Assert.Equal(15L, s.AddHowATK);

        // 倍数：一次点击升 Soldier_ShengJiBeiShu 级，付不起就停，已升的保留
        C_pan_Soldier panel = Play.Find<C_pan_Soldier>();
        C_pan_Soldier.click_soldier(D.Soldier_imgs[0].gameObject);
        D.Soldier_ShengJiBeiShu = 10;
        // Ten levels are asked for, but 33 gold pays only the costs 10, 11 and 12 (each +15%,
        // truncated). Three levels are kept, so AddATK_LV goes from 1 to 4 and gold ends at 0, and
        // the tip comes from the fourth attempt.
        D.Gold = 10 + 11 + 12;
        Assert.Contains("Tips:金币 不足。", Said(panel.click_upATK));
        Assert.Equal(4, D.Soldiers[0].AddATK_LV);
        Assert.Equal(0L, (long)D.Gold);
        // 上限：攻击力 9e18、攻击间隔 0.02
        D.Gold = 1000000;
        D.Soldiers[0].ATK = 9000000000000000000;
        // At either limit the _two variant returns false and prints the limit tip.
        Assert.Contains("Tips:攻击力已达极限，不能再升级！", Said(() => Assert.False(panel.click_upATK_two())));
        D.Soldiers[0].ATK = 100;
        D.Soldiers[0].AttCD = 0.02;
        Assert.Contains("Tips:攻击速度已达极限，不能再升级！", Said(() => Assert.False(panel.click_Up_costAttCD_two())));

        // 等级 30 解锁技能；50 攻击力翻倍；75 攻击间隔 -20%；100 两样都有
        BaseSoldierClass y = D.Soldiers[0];
        y.AttCD = 1;
        y.LV = 29;
        // Each to_upAttCD raises LV by one, so setting LV to 29, 49, 74 and 99 reaches 30, 50, 75
        // and 100. ATK 100 doubles to 200 at 50 and again to 400 at 100.
        C_pan_Soldier.to_upAttCD(0);
        Assert.Equal("[潜能激发]", Row(0, "txt_skills"));
        y.LV = 49;
        C_pan_Soldier.to_upAttCD(0);
        Assert.Equal(200L, y.ATK);
        y.LV = 74;
        C_pan_Soldier.to_upAttCD(0);
        Assert.Equal(0.7763, y.AttCD, 6);
        y.LV = 99;
        C_pan_Soldier.to_upAttCD(0);
        Assert.Equal(400L, y.ATK);
        Assert.Equal(0.6149, y.AttCD, 6);
    }

    [Fact]
    public void EvolutionNeedsASelectionAndComesBackAfterARestart()
    {
        Open(Play.NewRun);
        C_pan_GuYong.toGuYong(1);
        Play.Frames(0.05);
        // Evolution needs a slot in howJinHuaMingEr and a selected hired soldier. The starter in
        // row 0 gets nothing in skill slot 3, while hired row 1 gets a skill whose type is
        // recorded.
        Assert.Contains("Tips:进化名额不足", Said("call C_JinHua.click_JinHua"));
        D.howJinHuaMingEr = 1;
        Assert.Contains("Tips:请先选择一个已雇佣的佣兵。", Said("call C_JinHua.click_JinHua"));
        Program.Run("click img_aSoldier(Clone)");
        Program.Run("call C_JinHua.click_JinHua");
        Assert.Null(D.Soldiers[0].Skills[3]);
        Program.Run("click img_aSoldier(Clone)");
        Program.Run("click img_aSoldier(Clone) 1");
        Program.Run("call C_JinHua.click_JinHua");
        Type drawn = D.Soldiers[1].Skills[3].GetType();
        Assert.Equal(0, (int)D.howJinHuaMingEr);

        // After the reload the same skill type and 0 remaining slots come back.
        Open(() => Play.Open("Scene_Main"));
        Assert.Equal("厨子战士", D.Soldiers[1].Name);
        Assert.IsType(drawn, D.Soldiers[1].Skills[3]);
        Assert.Equal(0, (int)D.howJinHuaMingEr);
    }

    [Fact]
    public void BuildingsAreBoughtInBatchesAndProduceOnTheirInterval()
    {
        Open(Play.NewRun);
        D.ProduceCD[0] = 1;
        Program.Run("call C_pan_ZiYuan.click_btn_building 0");
        Assert.Contains("Tips:金币 不足。", Said("call C_pan_ZiYuan.click_ToBuild"));
        Assert.Equal(0, (int)D.Buildings[0]);
        // 300, 332 and 440 are the first three prices: 300 × 1.025 + 1² × 25 = 332.5 becomes 332,
        // and 332 × 1.025 + 2² × 25 = 440.3 becomes 440. The next price, 440 × 1.025 + 3² × 25 =
        // 676, is what the panel shows. With the batch set to x10, building stops when gold runs
        // out and keeps three.
        D.Gold = 300 + 332 + 440;
        Program.Run("call C_pan_ZiYuan.click_changeBuildHow");
        Program.Run("call C_pan_ZiYuan.click_ToBuild");
        Assert.Equal(3, (int)D.Buildings[0]);
        Assert.Equal(0L, (long)D.Gold);
        Play.Frames(0.05);
        Assert.Contains("txt_buildHow: x 10", Play.Screen());
        Assert.Contains("txt_solds1: 676", Play.Screen());
        Play.Until(() => D.ZiYuans[0] > 0);
        // Three buildings give 3 × (1 + 3/50 × 0.18) with 3/50 taken as 0, so exactly 3 bread.
        Assert.Equal(3L, (long)D.ZiYuans[0]);
        Assert.Contains("txt_ziYuan_perfab(Clone): +3", Play.Screen());
        // 对外的产资源接口：飘字出在场景里的资源板上
        C_pan_ZiYuan.toProduceZiYuan(1, 5);
        Assert.Equal(5L, (long)D.ZiYuans[1]);
        Assert.Contains("txt_ziYuan_perfab(Clone): +5", Play.Screen());
        Program.Run("click TopBtn_ziYuan");
        Assert.Contains("面包坊生产间隔：1秒|钢铁厂生产间隔：4秒", Play.Screen());
        Assert.DoesNotContain("建造所需", Play.Screen());
    }

    [Fact]
    public void BuildingPricesAndProductionRules()
    {
        Open(Play.NewRun);
        // 金币价 += 2.5% + 数量²*25；资源价 += (1% + 数量)；资源不足时不建
        C_pan_ZiYuan panel = Play.Find<C_pan_ZiYuan>();
        panel.click_btn_building(2);
        D.Gold = 1000000;
        Assert.Contains("Tips:钢铁不足。", Said(() => panel.click_ToBuild()));
        D.ZiYuans[1] = 10;
        panel.click_ToBuild();
        Assert.Equal(1, (int)D.Buildings[2]);
        // 2000 × 1.025 + 1² × 25 = 2075 for gold, and 10 × 1.01 + 1 = 11.1 becomes 11 for steel.
        // Later 200 × 1.01 + 4 = 206 once the count reaches 4.
        Assert.Equal(2075L, (long)D.Buildings_price_gold[2]);
        Assert.Equal(11L, (long)D.Buildings_price_ziYuan[2]);
        Assert.Equal(0L, (long)D.ZiYuans[1]);
        D.Buildings[2] = 3;
        D.Buildings_price_ziYuan[2] = 200;
        C_pan_ZiYuan.toBuild(2);
        Assert.Equal(206L, (long)D.Buildings_price_ziYuan[2]);
        D.Buildings_price_gold[2] = 8900000000000000000;
        C_pan_ZiYuan.toBuild(2);
        // The gold price stops at 9e18 instead of passing the long range.
        Assert.Equal(9000000000000000000L, (long)D.Buildings_price_gold[2]);

        // 产量：数量 * (1 + 数量/50 * 0.18)，冰霜、烈焰为 0.018，再乘资源倍数
        for (int i = 0; i < 6; i++)
        {
            D.ProduceCD[i] = 1;
            D.Buildings[i] = 120;
            D.ZiYuans[i] = 0;
        }
        D.ZiYuan_CanShu = 2;
        Play.Until(() => Enumerable.Range(0, 6).All(i => D.ZiYuans[i] > 0));
        // 120/50 counts as 2: 120 × (1 + 2 × 0.18) × 2 = 326.4 becomes 326. For indices 2 and 3,
        // 120 × (1 + 2 × 0.018) × 2 = 248.64 becomes 248.
        Assert.Equal(new long[] { 326, 326, 248, 248, 326, 326 }, D.ZiYuans.Take(6).Select(z => (long)z).ToArray());
    }

    [Fact]
    public void RelicsAreSelectedAndLevelledWithClovers()
    {
        Open(Play.NewRun);
        C_ShengQi.toAddAShengQi(6);
        Program.Run("call C_ShengQi.click_show_Img_shengQi");
        Play.Frames(0.05);
        Program.Run("click img_aShengQi(Clone)");
        Assert.Contains("txt_ShengQi_Info: <color=#9400D3>金币获得量+5%</color>", Play.Screen());
        // Relic 6 at level 1 makes Gold_CanShu 1.05, and level 2 makes it 1.07.
        Assert.Equal(1.05f, (float)D.Gold_CanShu, 4);
        int cost = D.ShengQis[0].CostXYC;
        D.XingYunCao = cost - 1;
        Assert.Contains("Tips:幸运草不足", Said("call C_ShengQi.click_LvUp"));
        Assert.Equal(1, D.ShengQis[0].LV);
        D.XingYunCao = cost;
        Program.Run("call C_ShengQi.click_LvUp");
        Assert.Equal(0, (int)D.XingYunCao);
        Assert.Equal(2, D.ShengQis[0].LV);
        Assert.Equal(1.07f, (float)D.Gold_CanShu, 4);
        Assert.Contains("Text_Lv: 等级：2", Play.Screen());
        Assert.Contains("txt_ShengQi_Info: <color=#9400D3>金币获得量+7%</color>", Play.Screen());
        // 等级上限 999999
        D.XingYunCao = cost;
        D.ShengQis[0].LV = 999999;
        Assert.Contains("Tips:该圣器等级已达上限！", Said("call C_ShengQi.click_LvUp"));
        D.ShengQis[0].LV = 999998;
        // From 999998, an effect of 5 levels stops at the cap of 999999.
        C_ShengQi.UpLvEffect_ShengQi(0, 5);
        Assert.Equal(999999, D.ShengQis[0].LV);
    }
}
