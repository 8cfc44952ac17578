/*
 * Core checks of a run: the starting state, hiring paid with gold and a resource, and a save
 * followed by a reload. Each test starts from Play.NewRun and reads results from the shared C_Date
 * instance.
 */
using System.Linq;
using Xunit;

public class CoreTests
{
    static C_Date D { get { return C_Date.Instance; } }

    [Fact]
    public void NewRunStartsWithTheStarterAndTheFirstBoss()
    {
        Play.NewRun();
        Assert.Equal(100L, (long)D.Gold);
        Assert.Equal("小勇者", D.Soldiers.Single().Name);
        Assert.Single(D.Soldier_imgs);
        Assert.Equal(0, (int)D.WhichBOSS);
        Assert.Equal(1000000L, (long)D.HP);
        Assert.Equal(42, D.guYongs.Count);
    }

    [Fact]
    public void HireIsRefusedWhenShortAndSucceedsWhenNot()
    {
        Play.NewRun();
        C_pan_GuYong panel = Play.Find<C_pan_GuYong>();
        panel.click_GuYong(1);          // 厨子战士：150 金币 + 10 面包
        Assert.False(D.guYongs[1].isBeGuYong);
        Assert.Single(D.Soldiers);
        D.Gold = 1000;
        D.ZiYuans[0] = 10;
        // With 1000 gold and 10 bread the hire takes 150 and 10: 1000 − 150 = 850 gold and 0
        // bread, plus a new soldier and its row.
        panel.click_GuYong(1);
        Assert.True(D.guYongs[1].isBeGuYong);
        Assert.Equal(850L, (long)D.Gold);
        Assert.Equal(0L, (long)D.ZiYuans[0]);
        Assert.Equal(2, D.Soldiers.Count);
        Assert.Equal(2, D.Soldier_imgs.Count);
    }

    [Fact]
    public void SaveThenLoadRestoresTheRun()
    {
        Play.NewRun();
        C_pan_GuYong.toGuYong(0);
        C_pan_Soldier.to_upATK(1);
        C_pan_Soldier.to_upATK(1);
        C_pan_Soldier.to_upAttCD(1);
        long atk = D.Soldiers[1].ATK;
        double attCD = D.Soldiers[1].AttCD;
        C_ShengQi.toAddAShengQi(3);
        D.XingYunCao = 77;
        D.Gold = 123456;
        D.ZiYuans[2] = 42;
        D.Buildings[1] = 3;
        D.WhichBOSS = 4;
        D.ifCanAutoSave = false;
        C_SaveLoad.toSaveGame();

        Play.Open("Scene_Main");
        Assert.Equal(2, D.Soldiers.Count);
        Assert.Equal("初级士兵", D.Soldiers[1].Name);
        // Two ATK upgrades from level 1 give AddATK_LV 3, and one interval upgrade gives
        // costAttCD_LV 2.
        Assert.Equal(3, D.Soldiers[1].AddATK_LV);
        Assert.Equal(2, D.Soldiers[1].costAttCD_LV);
        Assert.Equal(atk, D.Soldiers[1].ATK);
        Assert.Equal(attCD, D.Soldiers[1].AttCD);
        Assert.Single(D.ShengQis);
        Assert.Equal(77, (int)D.XingYunCao);
        // Gold is checked with >= rather than equality, allowing for income after the reload.
        Assert.True(D.Gold >= 123456);
        Assert.Equal(42L, (long)D.ZiYuans[2]);
        Assert.Equal(3, (int)D.Buildings[1]);
        Assert.Equal(4, (int)D.WhichBOSS);
        Assert.False(D.isLoadError);
    }
}
