/*
 * End-to-end tests for the book panel (C_Book): tips, settings, worship, the damage ranking,
 * rebirth, saving, cloud saves, leaderboards, language and small UI pieces. Each test starts a run
 * through Play, drives the game with C_Book methods or Program.Run commands, and then reads shared
 * game state through D or scene text from Play.Screen. Tips are checked by capturing console
 * output with Log. Timed effects are forced due with FastForwardTimers instead of being waited
 * for. State gives a fingerprint of the modifiers that worship changes, so a test can compare the
 * values before and after.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BookTests
{
    /// <summary>
    /// Reads C_Date.Instance on each access rather than caching it, so after a scene reload the
    /// tests see whatever instance is current then.
    /// </summary>
    static C_Date D { get { return C_Date.Instance; } }

    static bool Active(string name)
    {
        // GameObject.Find only returns active objects, so this is true only while the named object
        // is shown; tests use it to tell whether a panel is open.
        return GameObject.Find(name) != null;
    }

    // 把计时器里等着的回调都设成到点（设计里的周期太长，不真等）
    static void FastForwardTimers()
    {
        // Reaches the timer through reflection: a type named Timer in the game assembly, its
        // static mTimer instance, and the two lists mWait and mAdd, so callbacks that are waiting
        // and callbacks just queued are both covered.
        Type timer = typeof(C_Client).Assembly.GetType("Timer");
        object t = timer.GetField("mTimer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        foreach (string name in new[] { "mWait", "mAdd" })
        {
            IList list = (IList)timer.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(t);
            for (int i = 0; i < list.Count; i++)
            {
                object d = list[i];
                // Setting time to 1 makes every queued entry due. The entry is written back with
                // list[i] = d because, if it is a struct, the change lives only in the boxed copy.
                d.GetType().GetField("time").SetValue(d, 1L);
                list[i] = d;
            }
        }
        // A short Play.Frames run lets the timer fire the now-due callbacks before the caller
        // checks their effects; only entries queued at call time are touched, so a chain of timers
        // needs one call per stage.
        Play.Frames(0.05);
    }

    static void NewRun()
    {
        // Waits until at least one soldier row exists, because tests act on D.Soldiers and their
        // rows, which are only in place after that.
        Play.NewRun();
        Play.Until(() => D.Soldier_imgs.Count > 0);
    }

    // 跑 action，返回这期间打印的日志（提示打印成 "Tips:..."）
    static string Log(Action action)
    {
        // Console.Out is swapped for a StringWriter while action runs, and the finally block
        // restores it even when action throws, so a failing step never leaves later output
        // captured.
        var log = new System.IO.StringWriter();
        System.IO.TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    static string State()
    {
        // Lists every ATK_CanShu entry in the round-trip "R" format, ProduceCD as whole numbers,
        // then ZiYuan_CanShu and Skill_CanShu, joined by "|". With "R", any small leftover drift
        // stays visible, so a reset that does not restore the values exactly gives a different
        // string.
        return string.Join(",", D.ATK_CanShu.Select(x => ((double)x).ToString("R"))) + "|" + string.Join(",", D.ProduceCD.Select(x => (int)x))
            + "|" + ((float)D.ZiYuan_CanShu).ToString("R") + "|" + ((float)D.Skill_CanShu).ToString("R");
    }

    [Fact]
    public void ATipAndSettingsStoredOnClose()
    {
        NewRun();
        C_Book book = Play.Find<C_Book>();
        book.click_ZhiShi();
        Assert.Contains("img_littleNews_perfab_public(Clone)/Text: ", Play.Screen());
        book.click_Setting();
        Assert.True(Active("Image_Setting"));
        // The toggles are switched on through Program.Run, but D.diXiaoHao still reads 0
        // afterwards, so the settings are stored only when the panel is closed.
        foreach (string t in new[] { "Toggle_diXiaoHao", "Toggle_showDamInSoldier", "Toggle_showDamInBOSS", "Toggle_showSkill" })
            Program.Run("toggle C_Book." + t + " on");
        Assert.Equal(0, (int)D.diXiaoHao);
        book.clickClose_Setting();
        Assert.False(Active("Image_Setting"));
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { (int)D.diXiaoHao, (int)D.showDamInSoldier, (int)D.showDamInBOSS, (int)D.showSkill });
        // 金币改用文字显示，BOSS 伤害滚动累计，士兵只显示符号
        Assert.True(Active("txt_Gold_public"));
        // One attack gives the BOSS damage label and the soldier symbol something to show.
        C_Server.oneAttack(0);
        Assert.Contains("txt_BOSSDam_public: ", Play.Screen());
        Assert.Contains("⚔", Play.Screen());
    }

    [Fact]
    public void WorshipIsLockedAppliesAndResetUndoesExactly()
    {
        NewRun();
        C_Book book = Play.Find<C_Book>();
        // Worship is refused with a tip until guYongs entry 20 is hired by toGuYong(20), and the
        // worship panel stays closed.
        Assert.Contains("Tips:你需要先拥有天使战士", Log(book.click_ChongBai));
        Assert.False(Active("Image_ChongBai"));
        C_pan_GuYong.toGuYong(20);
        string before = State();
        // Each of the seven choices 0 to 6 is applied, then checked that it cannot be swapped,
        // then reset. The reset takes 100 clovers: 100 leaves 0, and 99 is refused at the end. It
        // must bring State back to the exact string taken before any worship.
        for (int x = 0; x < 7; x++)
        {
            book.click_ChongBai();
            book.click_ChongBai_selectOne(x);
            book.click_ChongBai_ok();
            Assert.Equal(x, (int)D.which_ChongBai);
            Assert.NotEqual(before, State());
            // 已有崇拜时不能另选
            book.click_ChongBai();
            book.click_ChongBai_selectOne((x + 1) % 7);
            book.click_ChongBai_ok();
            Assert.Equal(x, (int)D.which_ChongBai);
            D.XingYunCao = 100;
            book.click_ChongBai_reset();
            Assert.Equal(-1, (int)D.which_ChongBai);
            Assert.Equal(0, (int)D.XingYunCao);
            Assert.Equal(before, State());
        }
        book.click_ChongBai();
        book.click_ChongBai_selectOne(6);
        book.click_ChongBai_ok();
        // Choice 6 raises ATK_CanShu[3] to 1.06, compared to ten decimals.
        Assert.Equal(1.06, (double)D.ATK_CanShu[3], 10);
        D.XingYunCao = 99;
        // With 99 clovers the reset is refused with a tip and nothing changes: the choice stays 6
        // and the clovers stay 99.
        Assert.Contains("Tips:幸运草不足", Log(book.click_ChongBai_reset));
        Assert.Equal(6, (int)D.which_ChongBai);
        Assert.Equal(99, (int)D.XingYunCao);
    }

    [Fact]
    public void WorshipPeriodicEffectsRun()
    {
        NewRun();
        C_Book book = Play.Find<C_Book>();
        C_pan_GuYong.toGuYong(20);
        // Takes the first of entries 0 to 28 whose ziYuan is 1, hires it and gives it ATK 500000,
        // so the steel effect below has a known lower bound.
        int steel = Enumerable.Range(0, 29).First(i => D.guYongs[i].ziYuan == 1);
        C_pan_GuYong.toGuYong(steel);
        D.guYongs[steel].ATK = 500000;
        D.ATK_CanShu[1] = 0;
        D.ATK_CanShu[5] = 0;
        // 神圣欧拉：每 10 秒所有兵攻击力 + (1 + 神圣系等级和)
        book.click_ChongBai();
        book.click_ChongBai_selectOne(5);
        book.click_ChongBai_ok();
        long atk = D.Soldiers[0].ATK;
        FastForwardTimers();
        // One tick adds exactly 1 + guYongs[20].LV, so a single fast-forward is expected to fire
        // the effect once.
        Assert.Equal(atk + 1 + D.guYongs[20].LV, (long)D.Soldiers[0].ATK);
        D.XingYunCao = 300;
        book.click_ChongBai_reset();
        // 重置后马上再拜同一个：只有新的一轮在跑
        book.click_ChongBai();
        book.click_ChongBai_selectOne(5);
        book.click_ChongBai_ok();
        atk = D.Soldiers[0].ATK;
        FastForwardTimers();
        // The same single gain after reset and re-selection is expected; a cycle left over from
        // before the reset would make the gain twice as large.
        Assert.Equal(atk + 1 + D.guYongs[20].LV, (long)D.Soldiers[0].ATK);
        book.click_ChongBai_reset();
        // 永恒冰凌：每 100 秒冰霜之屋 +1
        book.click_ChongBai();
        book.click_ChongBai_selectOne(2);
        book.click_ChongBai_ok();
        FastForwardTimers();
        // Buildings[2] starts at 0 in a new run, so one tick leaves exactly 1.
        Assert.Equal(1, (int)D.Buildings[2]);
        book.click_ChongBai_reset();
        // 钢铁巨像：每 30 秒一次钢铁神拳，伤害 1 + 钢铁系攻击力和
        book.click_ChongBai();
        book.click_ChongBai_selectOne(1);
        book.click_ChongBai_ok();
        long hp = D.HP;
        FastForwardTimers();
        // The hit must be at least 500001, that is 1 plus the 500000 ATK given to the hired
        // soldier; the actual difference is shown if the check fails.
        Assert.True(hp - D.HP >= 500001, (hp - D.HP).ToString());
    }

    [Fact]
    public void DamageRankingSortedRefreshedAndClosed()
    {
        NewRun();
        C_pan_GuYong.toGuYong(0);
        // DamPaiHang_One values set the first order. DamPaiHang_Two[0] = 2 then outranks them,
        // moving the starter to the top with damage text starting "2b ".
        D.DamPaiHang_One[1] = 500;
        D.DamPaiHang_One[0] = 20;
        C_Book book = Play.Find<C_Book>();
        book.click_Show_DamPaiHang();
        Text[] names = Rows("Text_Name");
        Assert.Equal(new[] { "初级士兵", "小勇者" }, names.Select(t => t.text));
        D.DamPaiHang_Two[0] = 2;
        // Waiting 1.2 seconds of frames lets the open ranking refresh on its own. The second wait
        // after closing checks that the refresh does not reopen it.
        Play.Frames(1.2);
        Assert.Equal(new[] { "小勇者", "初级士兵" }, Rows("Text_Name").Select(t => t.text));
        Assert.StartsWith("2b ", Rows("Text_Dam")[0].text);
        book.click_Show_DamPaiHang();
        Assert.False(Active("image_DamPaiHang"));
        Play.Frames(1.2);
        Assert.False(Active("image_DamPaiHang"));
    }

    static Text[] Rows(string field)
    {
        // Only active children of Content_DamPaiHang are read, so hidden rows are not counted;
        // each row's text comes from its child named by field.
        return GameObject.Find("Content_DamPaiHang").transform.Cast<Transform>().Where(r => r.gameObject.activeSelf)
            .Select(r => r.Find(field).GetComponent<Text>()).ToArray();
    }

    [Fact]
    public void RebirthCosts30AndKeepsRelicsAndClovers()
    {
        NewRun();
        C_pan_GuYong.toGuYong(0);
        // Relic 3 is added before the restart to check that it survives it.
        C_ShengQi.toAddAShengQi(3);
        D.XingYunCao = 29;
        // With 29 clovers the restart is refused with a tip and both soldiers remain. With 40, the
        // cost of 30 leaves the 10 checked below.
        Assert.Contains("Tips:幸运草不足", Log(() => Program.Run("click ButtonClick_ReStart")));
        Assert.Equal(2, D.Soldiers.Count);
        D.XingYunCao = 40;
        D.TongGuanCiShu = 2;
        D.WhichBOSS = 5;
        D.ZiYuans[6] = 7;
        Program.Run("click ButtonClick_ReStart");
        // The restart reloads the scene, so the wait needs a new C_Client, its soldier rows, and
        // no Scene_null left.
        Play.Until(() => Play.Find<C_Client>() != null && D.Soldier_imgs.Count > 0 && Play.Find<Scene_null>() == null);
        Play.Frames(0.1);
        // After the restart, clovers and the relic are kept, only the starter remains, the boss is
        // back to 0, ZiYuans[6] is cleared and TongGuanCiShu stays 2.
        Assert.Equal(10, (int)D.XingYunCao);
        Assert.Equal(3, D.ShengQis.Single().BianHao);
        Assert.Single(D.Soldiers);
        Assert.Equal(0, (int)D.WhichBOSS);
        Assert.Equal(0L, (long)D.ZiYuans[6]);
        Assert.Equal(2, (int)D.TongGuanCiShu);
    }

    [Fact]
    public void SaveRoundTripKeepsWorshipSettingsAndRecords()
    {
        NewRun();
        C_pan_GuYong.toGuYong(20);
        C_Book book = Play.Find<C_Book>();
        book.click_ChongBai();
        book.click_ChongBai_selectOne(0);
        book.click_ChongBai_ok();
        string state = State();
        // Settings, clover purchase records, ranking values and evolution slots are set just
        // before the manual save so that the reload can show each one kept.
        D.diXiaoHao = 1;
        D.showSkill = 1;
        D.XYC_GouMaiJiLu[2] = 1;
        D.XYC_ChongZhiDuoShao = 30;
        D.DamPaiHang_Two[1] = 3;
        D.howJinHuaMingEr = 4;
        D.ifCanAutoSave = false;
        C_SaveLoad.toSaveGame();

        // Reopening Scene_Main loads the save. The worship choice and State must come back
        // identical, and diXiaoHao = 1 again shows gold as text.
        Play.Open("Scene_Main");
        Play.Frames(0.1);
        Assert.Equal(0, (int)D.which_ChongBai);
        Assert.Equal(state, State());
        Assert.Equal(1, (int)D.diXiaoHao);
        Assert.True(Active("txt_Gold_public"));
        Assert.Equal(1, (int)D.showSkill);
        Assert.Equal(1, (int)D.XYC_GouMaiJiLu[2]);
        Assert.Equal(30, (int)D.XYC_ChongZhiDuoShao);
        Assert.Equal(3L, D.DamPaiHang_Two[1]);
        Assert.Equal(4, (int)D.howJinHuaMingEr);
    }

    static void SignInCustom(string account)
    {
        // Signs in with a custom account id. A first sign-in opens the name panel, which is filled
        // with a random 8-character suffix so names do not clash between runs; a returning account
        // goes straight to C_Client.
        Play.LoginScene();
        Program.Run("call LoginManager.LoginWithCustom " + account);
        Play.Until(() => Play.Find<PlayerNamePanelController>() != null || Play.Find<C_Client>() != null);
        if (Play.Find<PlayerNamePanelController>() != null)
        {
            Program.Run("type PlayerNamePanelController.input 云" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Program.Run("press PlayerNamePanelController.button");
        }
        Play.Until(() => Play.Find<C_Client>() != null && D.Soldier_imgs.Count > 0);
    }

    [Fact]
    public void CloudSaveIsRecoveredOnAnotherDevice()
    {
        // A fresh account id per test keeps cloud data from other runs out.
        string account = "acct-" + Guid.NewGuid().ToString("N");
        SignInCustom(account);
        C_pan_GuYong.toGuYong(5);
        D.XingYunCao = 42;
        Program.Run("call CloudSaveController.SaveToCloudData");
        Play.Until(() => Play.Screen().Contains("保存云端成功"));
        // A second save right after a successful one shows the cooldown tip.
        Program.Run("call CloudSaveController.SaveToCloudData");
        Assert.Contains("保存云端冷却中", Play.Screen());
        Program.Run("call CloudRecoveryController.ShowUserID");
        Assert.Contains(SystemInfo.deviceUniqueIdentifier, Play.Screen());

        // Signing in again with the same account stands for another device: the run with 42
        // clovers and two soldiers comes back. GetCloudData then restores 42 after the local value
        // is set to 1.
        SignInCustom(account);
        Play.Until(() => D.XingYunCao == 42 && D.Soldiers.Count == 2);
        D.XingYunCao = 1;
        Program.Run("call CloudRecoveryController.GetCloudData");
        Play.Until(() => D.XingYunCao == 42 && D.Soldier_imgs.Count == 2);
    }

    [Fact]
    public void LeaderboardsListRankedRowsAfterAWin()
    {
        Play.SignIn("榜" + Guid.NewGuid().ToString("N").Substring(0, 8));
        string me = Singleton<GameDataManager>.Instance.user.Username;
        D.WhichBOSS = 16;
        D.HP = 1;
        D.GameTime = 100;
        // Boss 16 at 1 HP is ended by change_Both(10), which is the win that uploads the boards.
        C_Client.change_Both(10);
        Play.Frames(0.1);
        // BOSS 碎裂（2 秒）、碎片飞散（2.1 秒）后上传三个榜
        FastForwardTimers();
        FastForwardTimers();
        Play.Frames(0.5);
        Program.Run("click Button_PaiHangBang");
        foreach (string board in new[] { "PHBScore", "PHBsoldier", "PHBarmy" })
        {
            Program.Run("call LeaderBoardController.changeType com.miraLin.daboss." + board);
            // Waits until this board's data holds a record for the signed-in user before the rows
            // are read.
            Play.Until(() => Play.Find<LeaderBoardController>().allLeaderboardList.Any(d => d.name.EndsWith(board) && d.records != null && d.records.Any(r => r.Username == me)));
            Play.Frames(0.2);
            LeaderBoardImage[] rows = GameObject.Find("pan_LeaderBoard/Content_" + board).transform.Cast<Transform>().Select(r => r.GetComponent<LeaderBoardImage>()).ToArray();
            // Ranks must read 1, 2, 3 and so on in row order, and a score is yellow exactly when
            // the row's name is the player's own.
            Assert.Equal(Enumerable.Range(1, rows.Length).Select(i => i.ToString()), rows.Select(r => r.rank.text));
            Assert.All(rows, r => Assert.Equal(r.name.text == me, r.score.color == Color.yellow));
        }
    }

    [Fact]
    public void LanguageSwitchIsSavedAppliedOnReloadAndTheTutorialForcesChinese()
    {
        // The finally block clears lastLanguageName and sets Chinese, so later tests see Chinese
        // text even if this one fails.
        try
        {
            NewRun();
            Program.Run("call LanguageButtonBehaviour.SaveLanguage English");
            Play.Until(() => Play.Screen().Contains("txt_name: Little Hero"));
            Assert.Equal("English", PlayerPrefs.GetString("LanguageName"));
            Play.Find<C_Book>().click_Setting();
            Text label = GameObject.Find("Image_Setting/Text_Language").GetComponent<Text>();
            Play.Frames(0.05);
            // In English the settings language label sits at x = -40 with font size 22.
            Assert.Equal(-40f, label.transform.localPosition.x);
            Assert.Equal(22, label.fontSize);
            // 重开游戏：启动时读回保存的语言
            LocalizationManager.CurrentLanguage = "Chinese";
            Play.Open("Scene_Login");
            Assert.Equal("English", LocalizationManager.CurrentLanguage);
            Play.Open("Scene_Main");
            Program.Run("click Button_JiaoCheng");
            Play.Frames(0.05);
            // Opening the tutorial switches to Chinese; ButtonYes then brings back the English
            // choice.
            Assert.Equal("Chinese", LocalizationManager.CurrentLanguage);
            Program.Run("call LanguageDialogBehaviour.ButtonYes");
            // 确认框保存并应用刚选的语言
            Play.Until(() => Play.Find<C_Client>() != null && Play.Screen().Contains("txt_name: Little Hero"));
        }
        finally
        {
            LanguageSettingBehaviour.lastLanguageName = "";
            LocalizationManager.CurrentLanguage = "Chinese";
        }
    }

    [Fact]
    public void SmallUiBehaviours()
    {
        NewRun();
        // The auto-close timers are preset so that all three panels close within the 0.2 seconds
        // of frames below.
        Auto_ClickOldBoss.tTime = 495;
        Auto_ClickContinueNewBoss.tTime = 745;
        Auto_ClickNewBoss.tTime = 995;
        Assert.True(Active("pan_NewBoss"));
        Play.Frames(0.2);
        Assert.False(Active("pan_OldBoss") || Active("pan_ContinueNewBoss") || Active("pan_NewBoss"));
        foreach (string b in new[] { "liXian", "ShuoMing", "JinHuaShuoMing", "BuyInfoOK" })
            Program.Run("click Button_" + b);
        Assert.False(Active("pan_liXian") || Active("pan_ShuoMing") || Active("pan_JinHuaShuoMing") || Active("pan_BuyInfo"));

        Play.Find<C_Book>().click_Setting();
        Play.Frames(0.05);
        Assert.Contains("Text_Version: 版本：1.0.0", Play.Screen());
        Assert.True(Active("Button_DianZan"));
        Assert.False(Active("Button_AppStore"));
        Assert.Contains("Tips:复制成功！", Log(() => Program.Run("click Button_Copy")));
        // The copy button puts "daboss" on the clipboard and prints a tip.
        Assert.Equal("daboss", UniClipboard.GetText());

        Assert.True(Active("Viewport/Item0"));
        Assert.False(Active("Viewport/Item2000"));
        Transform finger = GameObject.Find("img_ShouZhi").transform;
        float y = finger.localPosition.y;
        // The pointer finger must rise by more than 10 within 2 seconds. Objects named AutoDestroy
        // must vanish within 5 seconds while AutoDestroy_longTime stays.
        Play.Until(() => finger.localPosition.y > y + 10, 2);
        Play.Until(() => !Active("AutoDestroy"), 5);
        Assert.True(Active("AutoDestroy_longTime"));
    }
}
