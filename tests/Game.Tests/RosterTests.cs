/*
 * Loads a fresh main scene and checks the whole unit roster. Each entry in C_Date.guYongs must
 * resolve by name to its own index and have a sprite. After thirty units are hired with unlimited
 * funds, every hired soldier must deal damage within four seconds of frames.
 */
using System.Reflection;
using Xunit;

public class RosterTests
{
    [Fact]
    public void EveryUnitIsFoundByNameHasASpriteAndAttacksWhenHired()
    {
        Play.NewRun();
        C_Date d = C_Date.Instance;
        MethodInfo byName = typeof(C_pan_Soldier).GetMethod("getTheSoldierNumInAllSoldier", BindingFlags.NonPublic | BindingFlags.Static);
        for (int i = 0; i < d.guYongs.Count; i++)
        {
            // The private static lookup is called by reflection; getting i back for every entry
            // shows it agrees with the list order.
            Assert.Equal(i, (int)byName.Invoke(null, new object[] { d.guYongs[i].Name }));
            Assert.NotNull(SoldierSprite.whatSoldierSpriteUWant(d.guYongs[i].Name));
        }
        Assert.NotNull(SoldierSprite.whatSoldierSpriteUWant(d.Soldiers[0].Name));

        C_pan_GuYong panel = Play.Find<C_pan_GuYong>();
        int[] goldUnits = new int[30];
        // Indices 0 to 28 plus 32 make thirty hires; with the soldier already at Soldiers[0], that
        // gives the 31 checked below.
        for (int i = 0; i < 29; i++) goldUnits[i] = i;
        goldUnits[29] = 32;
        foreach (int who in goldUnits)
        {
            // Funds are refilled before each hire, so earlier costs never make a later hire fail.
            d.Gold = 9000000000000000000;
            for (int r = 0; r < 6; r++) d.ZiYuans[r] = 1000000;
            panel.click_GuYong(who);
            Assert.True(d.guYongs[who].isBeGuYong, d.guYongs[who].Name);
        }
        Assert.Equal(31, d.Soldiers.Count);
        long[] before = d.DamPaiHang_One.ToArray();
        Play.Frames(4);
        // Starts at 1, skipping the soldier present before hiring. A unit counts as attacking if
        // its DamPaiHang_One entry grew or its DamPaiHang_Two entry is nonzero.
        for (int i = 1; i < d.Soldiers.Count; i++)
            Assert.True(d.DamPaiHang_One[i] > before[i] || d.DamPaiHang_Two[i] > 0, d.Soldiers[i].Name + " did not attack");
    }
}
