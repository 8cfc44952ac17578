/*
 * Tests the C_pan_XingYunCao shop and the ways XingYunCao is earned: item prices and effects, hire
 * prerequisites, video and share cooldowns, the seven-day gift, paid products and exchange codes.
 * Most tests drive the panel through Program.Run call commands, read the prompt title with Ask,
 * and capture console output with Said, because tips are printed with a "Tips:" prefix. Tests that
 * need the server use Play.SignIn. The others use Play.NewRun and set C_Date fields directly to
 * reach each case.
 */
using System.Linq;
using System.Reflection;
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static C_Date D { get { return C_Date.Instance; } }
    static C_pan_XingYunCao Shop { get { return Play.Find<C_pan_XingYunCao>(); } }
    /// <summary>
    /// Sum of LV over all ShengQis, so a relic gained as a new entry or as a level-up adds one
    /// either way.
    /// </summary>
    static int Relics { get { return D.ShengQis.Sum(s => s.LV); } }

    // 先取消上一个询问，再点商店的一项：返回询问框的标题（被拒时为空）
    static string Ask(string call)
    {
        // BuyNo first closes any prompt left open, so a refused item reads as an empty title
        // rather than the previous item's title.
        Program.Run("call C_pan_XingYunCao.BuyNo");
        Program.Run("call C_pan_XingYunCao." + call);
        return Shop.txt_XYCBuyThingTitle_ask.text;
    }

    static void Buy(string call)
    {
        // Asserts that a prompt opened, then confirms it.
        Assert.NotEqual("", Ask(call));
        Program.Run("call C_pan_XingYunCao.BuyYes");
    }

    // 这段时间里打印的（提示打印为 "Tips:..."；没登录时 Scene_Main 没有提示的界面）
    static string Said(System.Action run)
    {
        System.IO.TextWriter old = System.Console.Out;
        var said = new System.IO.StringWriter();
        System.Console.SetOut(said);
        try { run(); }
        finally { System.Console.SetOut(old); }
        // The captured text is echoed to the restored writer, so the test log still shows it.
        old.Write(said);
        return said.ToString();
    }

    // 防连点的 5 秒标志，直接清掉
    static void Unblock(object o, string field)
    {
        // Sets a private instance bool to false by reflection; an unknown field name throws.
        o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, false);
    }

    [Fact]
    public void CloverShopItemsTakeEffect()
    {
        Play.NewRun();
        D.XingYunCao = 10;
        // With only 10 the item is refused: the title stays empty and a shortage tip is printed.
        Assert.Contains("Tips:幸运草不足", Said(() => Assert.Equal("", Ask("xyc_yiDuiJinBi"))));
        D.XingYunCao = 1300;
        long gold = D.Gold;
        Assert.Contains("一堆金币", Ask("xyc_yiDuiJinBi"));
        Program.Run("call C_pan_XingYunCao.BuyYes");
        Assert.InRange(D.Gold - gold, 80750L, 81000L);
        Assert.Contains("天赐宝箱", Ask("xyc_tianCiBaoXiang"));
        Program.Run("call C_pan_XingYunCao.BuyNo");
        // Only the confirmed purchase was charged, 1300 - 20 = 1280; the prompt cancelled by BuyNo
        // cost nothing.
        Assert.Equal(1280, (int)D.XingYunCao);
        Assert.Equal(0, Relics);
        Buy("xyc_tianCiBaoXiang");
        Assert.Equal(1, Relics);
        Buy("xyc_xingYunGuYong");
        Assert.Equal(2, D.Soldiers.Count);
        long atk = D.Soldiers.Sum(s => (long)s.ATK);
        string said = Said(() => Buy("xyc_nengLiangYaoJi"));
        long up = D.Soldiers.Sum(s => (long)s.ATK) - atk;
        Assert.True(up > 0);
        // The tip must show the exact ATK gained, summed over all soldiers.
        Assert.Contains("攻击力+30%（<color=#ffff00>" + up + "</color>）", said);
        float canShu = D.Gold_CanShu;
        Buy("xyc_HuangJinZhiXin");
        // Gold_CanShu rises by 0.2, compared to 3 decimal places, and XYC_HuangJinZhiXin counts
        // one purchase.
        Assert.Equal(canShu + 0.2f, D.Gold_CanShu, 3);
        Assert.Equal(1, (int)D.XYC_HuangJinZhiXin);
        Buy("xyc_toGuYong 9");
        Assert.Contains(D.Soldiers, s => s.Name == "猫商人");
        Buy("xyc_ShengQi");
        // ShengQi_Again runs right after the confirmed ShengQi and adds another relic, taking the
        // total from 1 to 3.
        Program.Run("call C_pan_XingYunCao.xyc_ShengQi_Again");
        Assert.Equal(3, Relics);
        // Every charge subtracted in order: 20, 20, 30, 30, 200, 200 for slot 9, 280 for ShengQi
        // and 270 for ShengQi_Again, leaving 250.
        Assert.Equal(1300 - 20 - 20 - 30 - 30 - 200 - 200 - 280 - 270, (int)D.XingYunCao);
    }

    [Fact]
    public void ShopPricesPrerequisitesAndRepeatBuys()
    {
        Play.NewRun();
        var prices = new[] { ("xyc_yiDuiJinBi", 20), ("xyc_tianCiBaoXiang", 20), ("xyc_xingYunGuYong", 30), ("xyc_nengLiangYaoJi", 30),
            ("xyc_HuangJinZhiXin", 200), ("xyc_ShengQi", 280), ("xyc_toGuYong 0", 100), ("xyc_toGuYong 9", 200) };
        foreach (var (call, cost) in prices)
        {
            // One below the price is refused with an empty title; exactly the price opens a prompt
            // whose title holds the cost between tags.
            D.XingYunCao = cost - 1;
            Assert.Equal("", Ask(call));
            D.XingYunCao = cost;
            Assert.Contains(">" + cost + "<", Ask(call));
        }
        // 商店位 -> 价格、先要拥有的 guYongs 下标（-1：先打倒圣空龙）
        int[] unit = { 29, 30, 31, 33, 34, 35, 36, 37, 38, 39, 40, 41 };
        // Each tuple is slot, price and prerequisite. Slot s hires guYongs[unit[s]]; for example,
        // slot 1 is guYongs[30] and needs guYongs[26]. Slots 0 and 9 have no prerequisite and are
        // priced in the list above.
        var needs = new[] { (1, 300, 26), (2, 500, 25), (3, 1000, 28), (4, 800, 24), (5, 1200, 27), (6, 1000, -1),
            (7, 1500, 26), (8, 1000, 32), (10, 1000, 25), (11, 1000, 31) };
        // Enough for every price, so only a missing prerequisite can cause a refusal.
        D.XingYunCao = 5000;
        foreach (var (slot, cost, need) in needs)
        {
            string name = D.guYongs[unit[slot]].Name;
            Assert.Contains((need < 0 ? "你需要先打倒圣空龙" : "你需要先拥有" + D.guYongs[need].Name) + "，才能雇佣" + name,
                Said(() => Assert.Equal("", Ask("xyc_toGuYong " + slot))));
        }
        foreach (var (slot, cost, need) in needs)
        {
            // Setting TongGuanCiShu_new to 1 meets the -1 condition; every other slot is met by
            // marking the needed unit as hired.
            if (need < 0) D.TongGuanCiShu_new = 1;
            else D.guYongs[need].isBeGuYong = true;
            Assert.Contains(">" + cost + "<", Ask("xyc_toGuYong " + slot));
        }
        // 买下后记录、再点是“已拥有”
        D.XingYunCao = 200;
        Buy("xyc_toGuYong 9");
        // 200 - 200 = 0; the purchase is recorded in XYC_GouMaiJiLu[15] and XYC_haveGuYong[9].
        Assert.Equal(0, (int)D.XingYunCao);
        Assert.Equal(1, (int)D.XYC_GouMaiJiLu[15]);
        Assert.Equal(1, (int)D.XYC_haveGuYong[9]);
        Assert.Contains("你已经拥有了猫商人！", Said(() => Assert.Equal("", Ask("xyc_toGuYong 9"))));
        // 以前买过（记录在）的再雇佣免费
        D.XYC_GouMaiJiLu[5] = 1;
        Assert.Contains(">0<", Ask("xyc_toGuYong 0"));
        Program.Run("call C_pan_XingYunCao.BuyYes");
        Assert.Contains(D.Soldiers, s => s.Name == "冰之女儿");
        Assert.Equal(0, (int)D.XingYunCao);
        // 询问期间幸运草变少：确认时再查，不给也不扣
        D.XingYunCao = 20;
        long gold = D.Gold;
        Ask("xyc_yiDuiJinBi");
        // The balance is checked again at BuyYes. With 10 left against a cost of 20, nothing is
        // deducted and the gold gain stays under 1000.
        D.XingYunCao = 10;
        Program.Run("call C_pan_XingYunCao.BuyYes");
        Assert.Equal(10, (int)D.XingYunCao);
        Assert.True(D.Gold - gold < 1000);
    }

    [Fact]
    public void WatchingTheVideoGivesThirtyAndStartsTheCooldown()
    {
        Play.NewRun();
        Program.Run("call C_pan_XingYunCao.click_WatchTV");
        // The reward arrives over frames, then XYC_TVcd is set to 1800 s, so the label soon reads
        // 29:5x.
        Play.Until(() => D.XingYunCao == 30);
        Assert.Equal(1800, (int)D.XYC_TVcd);
        Play.Until(() => Shop.txt_TV_public.text.Contains("冷却 29:5"));
    }

    [Fact]
    public void CooldownsCountDownAndBlockRewards()
    {
        Play.NewRun();
        D.XYC_TVcd = 96;
        D.XYC_FXcd = 3726;
        // Both labels drop one second on the same tick: 96 s shows 01:35, and 3726 s (1 h 2 min 6
        // s) shows 01:02:05.
        Play.Until(() => Shop.txt_TV_public.text.EndsWith("冷却 01:35") && Shop.txt_FX_public.text.EndsWith("冷却 01:02:05"));
        Assert.Contains("视频冷却中~", Said(() => Program.Run("call C_pan_XingYunCao.click_WatchTV")));
        // 冷却中看完广告也不给
        AdvertisingManager.Instance.ShowGemRewardAd();
        Play.Frames(1.3);
        Assert.Equal(0, (int)D.XingYunCao);
    }

    [Fact]
    public void SharingGivesFifteenThenCoolsDownForADay()
    {
        // The random suffix keeps the name distinct across runs.
        Play.SignIn("分享" + System.Guid.NewGuid().ToString("N").Substring(0, 6));
        Program.Run("call ShareBehaviour.Share");
        Play.Until(() => D.XingYunCao == 15);
        // The share cooldown is 86400 s, one day.
        Assert.Equal(86400, (int)D.XYC_FXcd);
        // Clearing WaitForShare lets the second Share reach the cooldown check instead of the
        // click guard.
        Unblock(Mob_Share.Instance, "WaitForShare");
        Program.Run("call ShareBehaviour.Share");
        Assert.Contains("分享冷却中~", Play.Screen());
        // 分享到朋友圈双倍
        Unblock(Mob_Share.Instance, "WaitForShareReturn");
        // Drives a share through ssdk with only WeChatMoments. The balance goes from 15 to 45,
        // twice the earlier 15, even though XYC_FXcd is already set.
        Mob_Share.Instance.ssdk.ShowPlatformList(new[] { PlatformType.WeChatMoments }, new ShareContent(), 0, 0);
        Play.Until(() => D.XingYunCao == 45);
    }

    [Fact]
    public void TheDailyGiftFollowsTheServerDay()
    {
        Play.SignIn("礼包" + System.Guid.NewGuid().ToString("N").Substring(0, 6));
        Play.Until(() => Play.Find<DailyGiftItem>() != null);
        // dailyGiftTime must fall between one minute before and one second after the current UTC
        // milliseconds plus the same 64800000 offset used in the next test.
        long now = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 64800000;
        Assert.InRange((long)D.dailyGiftTime, now - 60000, now + 1000);
        Program.Run("click Button_Claim 0");
        Assert.Equal(50, (int)D.XingYunCao);
        Assert.Equal(new[] { "已领取", "待领取" }, Gifts().Take(2));
        // Claiming item 0 grants 50 and advances the saved DailyGiftIndex to 1.
        Assert.Equal(1, SavePrefsManager.GetInt("DailyGiftIndex", 0));
    }

    static string[] Gifts()
    {
        // Button texts of all gift items sorted by index, so position k is day k.
        return Object.FindObjectsOfType<DailyGiftItem>().OrderBy(i => i.index).Select(i => i.buttonText.text).ToArray();
    }

    [Fact]
    public void DailyGiftDaysAndRewards()
    {
        Play.NewRun();
        C_pan_XingYunCao shop = Shop;
        shop.dailyGiftUITransform.gameObject.SetActive(true);
        D.dailyGiftTime = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 64800000;
        long day = 86400000;
        SavePrefsManager.SetInt("DailyGiftIndex", 1);
        // Index 1, with the last claim one day (86400000 ms) before dailyGiftTime: day 0 shows
        // claimed, day 1 claimable, the rest waiting.
        SavePrefsManager.SetString("DailyGiftTime", (D.dailyGiftTime - day).ToString());
        shop.UpdateDailyGift();
        Assert.Equal(new[] { "已领取", "领取", "待领取", "待领取", "待领取", "待领取", "待领取" }, Gifts());
        // A last claim at dailyGiftTime itself means no new day has begun, so day 1 goes back to
        // waiting.
        SavePrefsManager.SetString("DailyGiftTime", D.dailyGiftTime.ToString());
        shop.UpdateDailyGift();
        Assert.Equal("待领取", Gifts()[1]);
        // 七天一轮
        SavePrefsManager.SetInt("DailyGiftIndex", 7);
        SavePrefsManager.SetString("DailyGiftTime", (D.dailyGiftTime - day).ToString());
        shop.UpdateDailyGift();
        // Index 7 wraps to day 0.
        Assert.Equal("领取", Gifts()[0]);
        // 日界：昨天最后一刻领过的今天可领，今天零点领过的要等明天
        System.DateTime today = shop.GetDateTimeByTimeStamp(D.dailyGiftTime);
        // A negative span means claimable now: the last tick of yesterday falls on the previous
        // day, while midnight today does not.
        Assert.True(shop.GetDailyGiftNextTimeSpan(today, today.Date.AddTicks(-1)).TotalSeconds < 0);
        Assert.True(shop.GetDailyGiftNextTimeSpan(today, today.Date).TotalSeconds > 0);
        // 每天的奖励
        D.XingYunCao = 0;
        long gold = D.Gold;
        // Claims all seven days directly. XingYunCao totals 50 + 30 + 40 + 60 = 180, gold rises by
        // at least 80750, and three relics are gained.
        for (int i = 0; i < 7; i++) shop.GetDailyGift(i);
        Assert.Equal(50 + 30 + 40 + 60, (int)D.XingYunCao);
        Assert.True(D.Gold - gold >= 80750);
        Assert.Equal(3, Relics);
    }

    [Fact]
    public void BuyingCloversWithMoneyIsAnsweredUnpaid()
    {
        Play.NewRun();
        // Five unpaid calls: four IAPController products and one PayController_old entry.
        foreach (string call in new[] { "IAPController.BuyConsumable", "IAPController.BuyConsumable_two", "IAPController.BuyConsumable_three",
            "IAPController.BuyConsumable_four", "PayController_old.showPay 0" })
            Program.Run("call " + call);
        Text toast = GameObject.Find("Toast").GetComponent<Text>();
        // Waits for five toast occurrences (six split parts), then checks the same count of
        // printed tips; nothing is credited.
        string said = Said(() => Play.Until(() => toast.text.Split("Pay Fail, 未支付").Length == 6));
        Assert.Equal(6, said.Split("Tips:支付失败：未支付").Length);
        Assert.Equal(0, (int)D.XingYunCao);
        Assert.Equal(0, (int)D.XYC_ChongZhiDuoShao);
    }

    [Fact]
    public void PaidPurchasesGrantTheirCloversAndTheFirstBuyBonusOnce()
    {
        Play.NewRun();
        string[] ids = { IAPController.kProductIDConsumable, IAPController.kProductIDConsumable_two, IAPController.kProductIDConsumable_three, IAPController.kProductIDConsumable_four };
        // For each product: XingYunCao granted, first-buy bonus, and amount added to
        // XYC_ChongZhiDuoShao. For example, product 0 gives 120 + 50 = 170 the first time and 120
        // the second.
        int[] clovers = { 120, 260, 650, 1450 }, bonus = { 50, 100, 250, 500 }, paid = { 6, 12, 30, 60 };
        for (int i = 0; i < 4; i++)
        {
            for (int time = 0; time < 2; time++)
            {
                int xyc = D.XingYunCao, money = D.XYC_ChongZhiDuoShao, relics = Relics;
                IAPController.ProcessPurchase(ids[i]);
                Assert.Equal(xyc + clovers[i] + (time == 0 ? bonus[i] : 0), (int)D.XingYunCao);
                Assert.Equal(money + paid[i], (int)D.XYC_ChongZhiDuoShao);
                // The third and fourth products also add one relic on every purchase.
                Assert.Equal(relics + (i >= 2 ? 1 : 0), Relics);
            }
        }
        int total = D.XingYunCao;
        // Unrecognised product ids leave the balance unchanged.
        IAPController.ProcessPurchase("nonconsumable");
        IAPController.ProcessPurchase("com.miraLin.daboss.unknown");
        Assert.Equal(total, (int)D.XingYunCao);
    }

    [Fact]
    public void AnExchangeCodeGrantsItsProductOnce()
    {
        Play.SignIn("兑换" + System.Guid.NewGuid().ToString("N").Substring(0, 6));
        Program.Run("call DuiHuanController.OnClick");
        Assert.Contains("兑换码不能为空", Play.Screen());
        // CreateCode puts a code for the product on the clipboard, and the screen reports the
        // copy.
        Program.Run("call ExchangeCodeController.CreateCode " + IAPController.kProductIDConsumable);
        Play.Until(() => Play.Screen().Contains("复制成功:"));
        string code = UniClipboard.GetText();
        Program.Run("type DuiHuanController.input " + code);
        Program.Run("call DuiHuanController.OnClick");
        // 170 is the product's 120 plus its 50 first-buy bonus, matching the paid-purchase test.
        Play.Until(() => D.XingYunCao == 170);
        Program.Run("type DuiHuanController.input " + code);
        Program.Run("call DuiHuanController.OnClick");
        // The same code a second time is rejected, and the balance stays at 170.
        Play.Until(() => Play.Screen().Contains("兑换码无效或已使用过"));
        Assert.Equal(170, (int)D.XingYunCao);
        // 检查码不对，生成不了
        Play.Find<ExchangeCodeController>().checkCode = "wrong";
        Program.Run("call ExchangeCodeController.CreateCode " + IAPController.kProductIDConsumable);
        Play.Until(() => Play.Screen().Contains("生成失败"));
    }
}
