/*
 * Runs the game headlessly to check battle rules. The first two tests cover soldier and tap
 * damage, gold and damage counters, the display settings, boss progression and the end of a run.
 * The third covers the win screen, scoring, the three leaderboard writes and continuing into a new
 * run. The fourth checks skill and relic triggers. Each test starts with Play.NewRun or
 * Play.SignIn and then reads and writes the shared C_Date.Instance directly, so values set in one
 * step carry into the next. The skill test runs each Row through Check, which resets the relevant
 * C_Date fields, puts the skill on Soldiers[1], fires its trigger and requires the probed value to
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nakama;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// This is read afresh on every use, so after Scene_Main reloads it returns the new C_Date
    /// instance; the third test relies on this to detect the reload.
    /// </summary>
    static C_Date D { get { return C_Date.Instance; } }

    [Fact]
    public void SoldiersAndTapsWearTheBossDownAndTheDisplaysFollowTheSettings()
    {
        Play.NewRun();
        Play.Until(() => D.DamPaiHang_One[0] >= 6);   // 小勇者：攻击力3，每秒一击
        // Boss HP starts at 1,000,000 and gold at 100, and gold rises one for one with damage. For
        // example, 6 damage leaves HP at 999,994 and gold at 106, and the damage ranking also
        // holds 6.
        Assert.Equal(1000000L - D.HP, D.Gold - 100L);
        Assert.Equal(1000000L - D.HP, D.DamPaiHang_One[0]);
        long hp = D.HP;
        Program.Run("call C_Client.click_BOSS");
        Assert.Equal(hp - 1, (long)D.HP);

        // 设置：金币用文字、BOSS 伤害滚动累计、士兵行显示符号
        Program.Run("call C_Book.click_Setting");
        Program.Run("toggle C_Book.Toggle_diXiaoHao on");
        Program.Run("toggle C_Book.Toggle_showDamInBOSS on");
        Program.Run("toggle C_Book.Toggle_showDamInSoldier on");
        Program.Run("call C_Book.clickClose_Setting");
        Program.Run("call C_Client.click_BOSS");
        string screen = Play.Screen();
        // N0 formats with the current culture's group separators on both sides, so the text
        // matches under any culture (1234567 gives "1,234,567" with invariant formatting).
        Assert.Contains("txt_Gold_public: " + string.Format("{0:N0}", (long)D.Gold), screen);
        Assert.Contains("txt_BOSSDam_public: " + string.Format("{0:N0}", 1000000L - D.HP), screen);
        Assert.Contains("txt_HP_public: " + string.Format("{0:N0}", (long)D.HP), screen);
        // With Toggle_showDamInSoldier on, a cloned soldier row eventually shows the ⚔ symbol;
        // Until keeps running frames until it appears.
        Play.Until(() => Play.Screen().Contains("(Clone): ⚔"));

        // 金币用数字图片：每位一张
        Program.Run("toggle C_Book.Toggle_diXiaoHao off");
        Program.Run("call C_Book.clickClose_Setting");
        // Switching the text display off removes the gold text line from the screen dump; gold is
        // then shown as digit images.
        Assert.DoesNotContain("txt_Gold_public", Play.Screen());
        Transform digits = Play.Find<C_Client>().img_Gold_public.transform;
        string gold = D.Gold.ToString();
        Assert.True(digits.childCount >= gold.Length);
        for (int i = 0; i < digits.childCount; i++)
        {
            // Child i is active only while i is inside the gold string. The digit character minus
            // '0' picks the sprite: gold "106" shows sprites 1, 0 and 6 on the first three
            // children and hides the rest.
            Assert.Equal(i < gold.Length, digits.GetChild(i).gameObject.activeSelf);
            if (i < gold.Length) Assert.Same(NumSprite.NumSprites[gold[i] - '0'], digits.GetChild(i).GetComponent<Image>().overrideSprite);
        }
    }

    [Fact]
    public void BattleRules()
    {
        Play.NewRun();
        C_Client client = Play.Find<C_Client>();
        // 伤害 = 攻击力 * 该资源系的倍率；金币 = 伤害 * Gold_CanShu
        D.Soldiers[0].ATK = 1000;
        D.ATK_CanShu[6] = 2;
        D.Gold_CanShu = 1.5f;
        // This is large enough that neither hit below fells the boss: 2,000 damage, then
        // 1,999,999,999, leaves about 3,000,000,000.
        D.HP = 5000000000;
        long hp = D.HP, gold = D.Gold, one = D.DamPaiHang_One[0], two = D.DamPaiHang_Two[0];
        C_Server.oneAttack(0);
        // 1,000 attack times the multiplier 2 gives 2,000 damage. Times Gold_CanShu 1.5, that
        // gives 3,000 gold.
        Assert.Equal(2000L, hp - D.HP);
        Assert.Equal(3000L, D.Gold - gold);
        // 伤害排行满十亿进位到 DamPaiHang_Two
        C_Client.change_Both(1999999999, 0);
        // For example, with one = 0 the total is 2,000,001,999, so DamPaiHang_Two gains 2 and
        // DamPaiHang_One keeps 1,999.
        Assert.Equal(two + (one + 2000 + 1999999999) / 1000000000, D.DamPaiHang_Two[0]);
        Assert.Equal((one + 2000 + 1999999999) % 1000000000, D.DamPaiHang_One[0]);

        // 倒下：下一个 BOSS（图、名字、1,000,000 * 6^i 血），进化名额 +1
        D.HP = 5;
        C_Client.change_Both(10);
        Assert.Equal(1, (int)D.WhichBOSS);
        Assert.Equal(6000000L, (long)D.HP);
        Assert.Equal(1, (int)D.howJinHuaMingEr);
        // The boss image is switched through overrideSprite, so the check reads that rather than
        // sprite.
        Assert.Same(BOSSSprite.BOSSSprites[1], client.img_BOSS_public.overrideSprite);
        Assert.Contains("txt_BOSSName_public: 地狱三头犬", Play.Screen());
        // 打倒圣空龙（13）记一次通关；最后一个 BOSS 血量 9e18
        D.WhichBOSS = 13;
        D.HP = 1;
        C_Client.change_Both(1);
        Assert.Equal(1, (int)D.TongGuanCiShu_new);
        // Boss 15 falling moves on to 16, the last boss. Its 9,000,000,000,000,000,000 HP still
        // fits in a long, whose maximum is about 9.22e18.
        D.WhichBOSS = 15;
        D.HP = 1;
        C_Client.change_Both(1);
        Assert.Equal(9000000000000000000L, (long)D.HP);
        // 最后一个 BOSS 倒下：本轮结束，通关面板打开，之后的伤害不再算
        D.HP = 1;
        C_Client.change_Both(10);
        Assert.Equal(2, (int)D.isGameEnd);
        Assert.True(D.isWin);
        Assert.True(client.Win_public.activeSelf);
        C_Client.change_Both(10);
        // HP is floored at 0: 10 damage against 1 HP gives 0, not -9, and damage after the run has
        // ended leaves it at 0.
        Assert.Equal(0L, (long)D.HP);
    }

    [Fact]
    public void TheWinScreenShattersTheBossScoresTheRunWritesTheLeaderboardsAndContinues()
    {
        // Eight hex characters from a new GUID give a fresh user, so that user's leaderboards hold
        // only this run's records.
        Play.SignIn("胜者" + Guid.NewGuid().ToString("N").Substring(0, 8));
        C_pan_GuYong.toGuYong(0);
        // The soldier board takes the best attack per interval: 500 / 0.5 = 1,000 beats 300 / 1 =
        // 300. The army board sums them: 1,000 + 300 = 1,300.
        D.Soldiers[0].ATK = 500;
        D.Soldiers[0].AttCD = 0.5;
        D.Soldiers[1].ATK = 300;
        D.Soldiers[1].AttCD = 1;
        D.GameTime = 100;
        D.WhichBOSS = 16;
        D.HP = 1;
        // Boss 16 is the last one, so one damage at 1 HP ends the run as a win and opens the C_Win
        // screen.
        C_Client.change_Both(1);
        C_Win win = Play.Find<C_Win>();
        Play.Frames(0.1);
        // A tenth of a second after the win, the background has been split into 64 shard children.
        Assert.Equal(64, win.img_background.transform.childCount);
        Play.Until(() => win.img_background_perfab.gameObject.activeSelf, 8);   // 碎裂 2 秒、飞散 2.1 秒后
        Assert.Contains("txt_DeFen: 31536000", Play.Screen());   // 3153600000 / 游戏时间
        Assert.Contains("txt_GameTime: 100", Play.Screen());
        Play.Frames(0.5);
        // 三个排行榜：得分、最强士兵（攻击力/间隔）、全军之和
        var expected = new Dictionary<string, long> { { "daboss_score", 31536000 }, { "daboss_soldier", 1000 }, { "daboss_army", 1300 } };
        foreach (var board in expected)
        {
            // Play.Await blocks on the Nakama call. Filtering by the session's own user id makes
            // Single require exactly one owner record. Score comes back as a string, so the
            // expected value is compared as text.
            IApiLeaderboardRecordList list = Play.Await(() => NakamaManager.Instance.Client.ListLeaderboardRecordsAsync(
                NakamaManager.Instance.Session, board.Key, new[] { NakamaManager.Instance.Session.UserId }));
            Assert.Equal(board.Value.ToString(), list.OwnerRecords.Single().Score);
        }

        // 继续：通关次数 +1，重载 Scene_Main 开新一轮
        C_Date ended = D;
        Program.Run("click Button_reStartGame");
        // The old C_Date is kept so the wait ends only once a new instance exists and it has
        // soldier images, that is, once the reloaded scene has set up its soldier row.
        Play.Until(() => D != ended && D.Soldier_imgs.Count > 0);
        Assert.Equal(1, (int)D.TongGuanCiShu);
        Assert.Equal(0, (int)D.isGameEnd);
        Assert.Equal(0, (int)D.WhichBOSS);
        // The new run starts over with a single soldier, while TongGuanCiShu carries the completed
        // run.
        Assert.Single(D.Soldiers);
    }

    // 表中一行：技能名（或圣器编号）、触发（C_SpellSkill 的入口，可相加成一串）、它的规则改变的状态。once：触发后记 HaveFaDong；
    // wait：计时技能（冷却缩到极短，跑帧等）；lv/name/zy：拥有者的等级（默认解锁等级）、名字、资源系；gl：概率倍数（1000 让概率必中，
    // 会连锁再攻击的用小的；固定概率的反复触发到变）。拥有者是 Soldiers[1]，旁边是小勇者 [0] 和面包系的“小人冰魂使” [2]。
    class Row
    {
        public string Skill, Name;
        public Action Fire;
        public Func<double> Probe;
        public bool Once, Wait;
        /// <summary>
        /// Relic is an index into ShengQis_All; -1, the default from R, adds no relic. Lv 0 means
        /// the skill's own unlock level is used.
        /// </summary>
        public int Lv, Zy, Relic;
        public float Gl;
    }

    static Row R(string s, Action fire, Func<double> probe, bool once = false, bool wait = false, int lv = 0,
        string name = "测试兵", int zy = 5, float gl = 1000, int relic = -1)
    {
        return new Row { Skill = s, Fire = fire, Probe = probe, Once = once, Wait = wait, Lv = lv, Name = name, Zy = zy, Gl = gl, Relic = relic };
    }

    /// <summary>
    /// Triggers are combined with + into multicast delegates, which run in order. For example,
    /// Start + AttackC calls toCheckSkill_start(1) and then toCheckSkill_Attack_common(1). The
    /// argument 1 is the owner's index, matching the Soldiers[1] slot that Check fills.
    /// </summary>
    static readonly Action Start = () => C_SpellSkill.toCheckSkill_start(1), LvUp = () => C_SpellSkill.toCheckSkill_LvUp(1),
        AtkUp = () => C_SpellSkill.toCheckSkill_ATKLvUp(1), CdUp = () => C_SpellSkill.toCheckSkill_AttCDLvUp(1),
        Attack = () => C_SpellSkill.toCheckSkill_Attack(1), Hire = () => C_SpellSkill.toCheckSkill_WhenGuYong(1),
        LvUpC = () => C_SpellSkill.toCheckSkill_LvUp_common(0), AtkUpC = () => C_SpellSkill.toCheckSkill_ATKLvUp_common(0),
        CdUpC = () => C_SpellSkill.toCheckSkill_AttCDLvUp_common(0), AttackC = () => C_SpellSkill.toCheckSkill_Attack_common(1),
        Bread = () => C_SpellSkill.toCheckSkill_ZiYuanProduct_common(0, 100), Frost = () => C_SpellSkill.toCheckSkill_ZiYuanProduct_common(2, 100),
        Relic = () => C_ShengQi_Skill.toCheckShengQiSkill_Attack(1);

    static double HP() { return D.HP; }
    static double Gold() { return D.Gold; }
    static double Atk0() { return D.Soldiers[0].ATK; }
    static double Atk1() { return D.Soldiers[1].ATK; }
    static double Atk2() { return D.Soldiers[2].ATK; }
    /// <summary>
    /// Sums the six resource counts and the six building counts, so the probe changes when either
    /// kind moves.
    /// </summary>
    static double Res() { return Enumerable.Range(0, 6).Sum(i => (double)(long)D.ZiYuans[i] + D.Buildings[i]); }

    /// <summary>
    /// Builds one instance of each BaseSkillClass subclass to read its SkillName. Every subclass
    /// therefore needs a public parameterless constructor, and two classes with the same SkillName
    /// would make ToDictionary throw.
    /// </summary>
    static readonly Dictionary<string, Type> Skills = typeof(BaseSkillClass).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(BaseSkillClass)))
        .ToDictionary(t => ((BaseSkillClass)Activator.CreateInstance(t)).SkillName);
    /// <summary>
    /// These skills are also checked in the fourth slot, where they fire through
    /// toCheckSkill_EverySkill.
    /// </summary>
    static readonly string[] SlotThree = { "八岐", "神圣加持", "金鸡", "利息", "烈焰术", "魔创", "炼金", "钉头锤", "妖力", "丰盛", "大魔爆", "魔法领域", "大商人", "魔法天幕", "魔炮", "移动射击" };

    [Fact]
    public void EverySkillAndRelicProcFiresOnItsTriggerWithItsRule()
    {
        // A skill can appear in several rows with different triggers and probes, for example 魔之颤抖
        // on Start and on Attack, and each row is checked on its own.
        Row[] rows =
        {
            R("烹饪", Start, Atk2, wait: true), R("八岐", Start, HP, wait: true),
            R("过去重现", Start + AttackC, HP, gl: 5), R("神圣加持", Start, Atk2, true, true),
            R("魔之颤抖", Start, HP, true, true), R("魔之颤抖", Attack, HP),
            R("金鸡", Start, Gold, true, true), R("食能", Start + Bread, Atk2, true),
            R("利息", Start, Gold, true, true),
            R("潜能激发", LvUp, () => D.Soldiers[1].AddHowATK, true), R("聪慧", LvUp + LvUpC, Atk0, true, name: "鹿战士"),
            R("冰封世界", LvUp, () => D.Soldiers[0].AttCD, true), R("经验", LvUp, Atk1, true, true),
            R("烈焰术", LvUp, HP, true, true), R("熔岩建造", LvUp, () => D.Buildings[3], true, true),
            R("魔创", LvUp, () => Atk0() + Atk2(), true, true), R("炼金", LvUp, Gold, true, true),
            R("钉头锤", LvUp, HP, true, true), R("妖力", LvUp, HP, true, true),
            R("丰盛", LvUp, () => D.ZiYuan_CanShu, true), R("大魔爆", LvUp, HP, true, true),
            R("魔法领域", LvUp, () => D.Skill_CanShu, true), R("丰收", LvUp + Bread, () => D.ZiYuans[0], true),
            R("万主", LvUp + AtkUpC, Atk0, true), R("冰魂附力", LvUp + Frost, Atk2, true),
            R("极速冷却", LvUp + CdUpC, () => D.Soldiers[0].AttCD, true), R("惩戒", LvUp + AttackC, HP, true),
            R("未来临今", LvUp, () => D.CDMin_CanShu, true), R("天使联盟", LvUp, Atk1),
            R("天使联盟", LvUp + AttackC, HP), R("鸡鸣破晓", LvUp, () => D.ProduceCD[0], true),
            R("协同攻击", LvUp + AttackC, HP, true, gl: 1), R("传授经验", LvUp, Atk2, true, true),
            R("力量涌现", LvUp, Atk1, true), R("神之厨师", LvUp, () => D.ZiYuan_CanShu, true),
            R("战争之心", LvUp, () => D.ATK_CanShu[0], true), R("鹿神的教诲", LvUp, Atk2),
            R("永冻之心", LvUp, () => D.ATK_CanShu[2], true), R("大商人", LvUp, Res, true, true),
            R("魔法天幕", LvUp, () => D.GaiLv_SpellAgain, true), R("魔炮", LvUp, HP, true, true),
            R("移动射击", LvUp, HP, true, true),
            R("成长I", AtkUp, () => D.ATK_u), R("全能", AtkUp, () => D.Soldiers[1].AttCD),
            R("全能", CdUp, Atk1), R("力量巨剑", AtkUp, () => D.ATK_CanShu[0]),
            R("重装", AtkUp, () => D.ATK_CanShu[1]), R("远古之躯", AtkUp, Atk1),
            R("炎主", AtkUp, () => D.ATK_CanShu[3]), R("炎主", CdUp, () => D.ZiYuans[3]),
            R("炎主", Hire, HP), R("巫之道", AtkUp, () => D.CDMin_CanShu),
            R("疾速", CdUp, () => D.Soldiers[1].AttCD), R("魔之道", CdUp, () => D.Skill_CanShu),
            R("成长II", Attack, () => D.ATK_u), R("准心一击", Attack, HP),
            R("连斩", Attack, HP, gl: 1), R("夜魂", Attack, HP), R("一刀流", Attack, HP),
            R("炎剑", Attack, () => D.ZiYuans[3]), R("掠夺", Attack, Gold),
            R("火焰迸发", Attack, () => D.ZiYuans[3]), R("机动", Attack, HP),
            R("统军", Attack, HP), R("冲锋", Attack, HP), R("余烬", Attack, HP, wait: true),
            R("吞月", Attack, HP), R("圣洁之力", Attack, HP), R("噬炎", Attack, HP),
            R("传说之剑", Attack, HP), R("借势", Attack, HP, name: "熔岩魔像"),
            R("两根香蕉", Attack, HP), R("饱腹", Attack, Atk1), R("食粮", Attack, () => D.ZiYuans[0]),
            R("冰摄", Attack, Atk1), R("冰女", Attack, () => D.ZiYuans[2]), R("光与暗", Attack, HP),
            R("万魔之力", Attack, HP, zy: 4), R("庞大", Attack, HP),
            R("天选之人", Attack, () => D.ShengQis.Count), R("狂暴觉醒", Attack, HP, gl: 1),
            R("小人领导者", Attack, HP), R("终极奥义", Attack, HP),
            // 圣器 7 红龙之心、8 摄取之爪、9 钢炼拳套（钢铁系出手）、15 黄金权杖
            R(null, Relic, Atk1, relic: 7), R(null, Relic, () => D.ZiYuans[5], relic: 8),
            R(null, Relic, HP, zy: 1, relic: 9), R(null, Relic, Gold, relic: 15),
        };
        // 只有描述、没有触发的：巫、风之战士（特性）、心流（一刀流读它）、肚里乾坤
        Assert.True(new HashSet<string> { "巫", "风之战士", "心流", "肚里乾坤" }.SetEquals(Skills.Keys.Except(rows.Select(r => r.Skill))));

        Play.NewRun();
        C_pan_GuYong.toGuYong(0);
        // Two hires give Soldiers indices 1 and 2, which Check then overwrites for every row.
        C_pan_GuYong.toGuYong(1);
        D.showSkill = 1;
        foreach (Row r in rows)
        {
            Check(r, 0, r.Fire, r.Once);
            // 进化到第四格：经 toCheckSkill_EverySkill 发动，只一次
            if (SlotThree.Contains(r.Skill))
                Check(r, 3, () => C_SpellSkill.toCheckSkill_EverySkill(1, 3), true);
        }
    }

    static void Check(Row r, int slot, Action fire, bool once)
    {
        // 停掉上一行留下的计时链，再摆好这一行的局面
        GameObject timer = Engine.Objects.FirstOrDefault(o => o.name == "Timer");
        if (timer)
        {
            UnityEngine.Object.Destroy(timer);
            Engine.Frame();
        }
        D.GaiLv_CanShu = r.Gl;
        // Wait rows cut the cooldown floor to 0.001 so that timed skills tick within a few frames;
        // other rows use 1.
        D.CDMin_CanShu = r.Wait ? 0.001f : 1f;
        D.Skill_CanShu = D.GaiLv_SpellAgain = D.ZiYuan_CanShu = D.Gold_CanShu = 1f;
        D.commonSkills.Clear();
        D.ShengQis.Clear();
        if (r.Relic >= 0) D.ShengQis.Add(D.ShengQis_All[r.Relic]);
        // i runs 0 to 6, so ZiYuans and ATK_CanShu need 7 entries. i % 6 keeps Buildings and
        // ProduceCD within 6, with index 0 written twice.
        for (int i = 0; i < 7; i++)
        {
            D.ZiYuans[i] = 100;
            D.ATK_CanShu[i] = 1;
            D.Buildings[i % 6] = 0;
            D.ProduceCD[i % 6] = 10;
        }
        // This is far above the 300,000,000 that 300,000 base hits of 1,000 could take, so retries
        // do not normally fell the boss.
        D.HP = 1000000000000;
        D.Gold = 1000;
        D.ATK_u = 1;
        D.howTianXuanZhiRenGetSQ = 0;
        D.Soldiers[0].ATK = 1000;
        D.Soldiers[0].AttCD = 1;
        BaseSkillClass skill = r.Skill == null ? null : (BaseSkillClass)Activator.CreateInstance(Skills[r.Skill]);
        // The level is the larger of the row's Lv and the skill's UnlockLV, floored at 1. For
        // example, UnlockLV 0 with Lv 0 gives 1, and UnlockLV 5 gives 5.
        D.Soldiers[1] = Soldier(r.Name, r.Zy, Math.Max(skill == null ? 1 : Math.Max(1, skill.UnlockLV), r.Lv));
        D.Soldiers[1].Skills[slot] = skill;
        D.Soldiers[2] = Soldier("小人冰魂使", 0, 1);

        string what = (r.Skill ?? "relic " + r.Relic) + " slot " + slot;
        // Any change counts, up or down. Wait rows first get up to 3 of engine time to change.
        // Then the trigger is re-fired up to 300,000 times, so skills with a fixed chance
        // eventually fire.
        double before = r.Probe();
        fire();
        if (r.Wait)
            Assert.True(Engine.RunUntil(() => r.Probe() != before, 3), what);
        for (int k = 0; k < 300000 && r.Probe() == before; k++)
            fire();
        Assert.True(r.Probe() != before, what);
        // HaveFaDong must match once: once-only skills must have marked themselves as fired, and
        // repeatable ones must not.
        if (skill != null) Assert.True(once == skill.HaveFaDong, what + " once");
    }

    static BaseSoldierClass Soldier(string name, int ziYuan, int lv)
    {
        // All three soldiers in Check get the same base stats from here, so only the name,
        // resource family and level vary.
        return new BaseSoldierClass { Name = name, ziYuan = ziYuan, LV = lv, ATK = 1000, AttCD = 1, AddHowATK = 100, AddATK_LV = 10, costAttCD_LV = 10 };
    }
}
