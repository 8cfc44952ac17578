/*
 * Writes the current run from C_Date into SavePrefsManager and rebuilds it on load. Saving
 * flattens the soldier list into parallel per-index keys and stamps the save time, then uploads
 * the whole save file to the cloud if requested. Loading works on a freshly set-up C_Date in a
 * fixed order: rehire soldiers in saved order, replay their upgrades, re-add relics, reapply
 * worship. Only after that does it overwrite gold, HP, resources and the other plain values,
 * because the rehires and replays may have changed them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// 存档/读档。每个要留下的 C_Date 值用它的字段名做键存进 SavePrefsManager；
/// 数组、列表存成 键+下标，列表另有 键_n 记个数。long、double 存成字符串。
/// 各种倍数（ATK_CanShu、Gold_CanShu……）、ProduceCD、commonSkills 不存：读档时重雇、重放升级、
/// 重加圣器和崇拜，它们自然算回来。
/// </summary>
public static class C_SaveLoad
{
    //幸运草商店的佣兵：商店位置 -> guYongs 下标（同 C_pan_XingYunCao.xyc_guYong）
    private static readonly int[] xyc_guYongs = { 29, 30, 31, 33, 34, 35, 36, 37, 38, 39, 40, 41 };

    #region 存档
    /// <summary>
    /// toCloud asks for a cloud upload after the local write; showNews controls the toast messages.
    /// </summary>
    public static void toSaveGame(bool toCloud = false, bool showNews = false)
    {
        C_Date d = C_Date.Instance;
        // With ifCanSave at 0, nothing is written at all.
        if (d == null || d.ifCanSave == 0)
            return;

        //本局
        SavePrefsManager.SetInt("isGameEnd", d.isGameEnd);
        SavePrefsManager.SetBool("isWin", d.isWin);
        SavePrefsManager.SetInt("haveShangChuanPaiHang", d.haveShangChuanPaiHang);
        SetLong("HP", d.HP);
        SavePrefsManager.SetInt("WhichBOSS", d.WhichBOSS);
        SetLong("Gold", d.Gold);
        SavePrefsManager.SetInt("GameTime", d.GameTime);
        SavePrefsManager.SetInt("TongGuanCiShu", d.TongGuanCiShu);
        SavePrefsManager.SetInt("TongGuanCiShu_new", d.TongGuanCiShu_new);
        SavePrefsManager.SetInt("ATK_u", d.ATK_u);
        SavePrefsManager.SetInt("howJinHuaMingEr", d.howJinHuaMingEr);
        SavePrefsManager.SetInt("howTianXuanZhiRenGetSQ", d.howTianXuanZhiRenGetSQ);
        SavePrefsManager.SetInt("num_TianCiBaoXiang", d.num_TianCiBaoXiang);
        SavePrefsManager.SetInt("which_ChongBai", d.which_ChongBai);
        //资源、建筑
        SetLongs("ZiYuans", d.ZiYuans);
        SetInts("Buildings", d.Buildings);
        SetLongs("Buildings_price_gold", d.Buildings_price_gold);
        SetLongs("Buildings_price_ziYuan", d.Buildings_price_ziYuan);
        //设置
        SavePrefsManager.SetInt("diXiaoHao", d.diXiaoHao);
        SavePrefsManager.SetInt("showDamInSoldier", d.showDamInSoldier);
        SavePrefsManager.SetInt("showDamInBOSS", d.showDamInBOSS);
        SavePrefsManager.SetInt("showSkill", d.showSkill);
        //幸运草
        SavePrefsManager.SetInt("XingYunCao", d.XingYunCao);
        SavePrefsManager.SetInt("XYC_TVcd", d.XYC_TVcd);
        SavePrefsManager.SetInt("XYC_FXcd", d.XYC_FXcd);
        SavePrefsManager.SetInt("XYC_HuangJinZhiXin", d.XYC_HuangJinZhiXin);
        SavePrefsManager.SetInt("XYC_ChongZhiDuoShao", d.XYC_ChongZhiDuoShao);
        SetInts("XYC_haveGuYong", d.XYC_haveGuYong);
        SetInts("XYC_GouMaiJiLu", d.XYC_GouMaiJiLu);
        SetInts("XYC_FirstBuy", d.XYC_FirstBuy);

        //兵：按当前兵列表重建记录。whichHaveGuYong 是雇来的兵（guYongs 下标），
        //其余列表与 Soldiers 一一对应（0 为小勇者，k+1 为 whichHaveGuYong[k]）
        d.whichHaveGuYong = new List<ObscuredInt>();
        d.howATKLv = new List<ObscuredInt>();
        d.howAttCDLv = new List<ObscuredInt>();
        d.howATK = new List<ObscuredLong>();
        d.howAttCD = new List<ObscuredDouble>();
        for (int i = 0; i < d.Soldiers.Count; i++)
        {
            BaseSoldierClass s = d.Soldiers[i];
            // Position 0 is the hero, so it gets upgrade entries but no whichHaveGuYong entry.
            if (i > 0)
                d.whichHaveGuYong.Add(d.guYongs.IndexOf(s));
            d.howATKLv.Add(s.AddATK_LV);
            d.howAttCDLv.Add(s.costAttCD_LV);
            d.howATK.Add(s.ATK);
            d.howAttCD.Add(s.AttCD);
        }
        SavePrefsManager.SetInt("whichHaveGuYong_n", d.whichHaveGuYong.Count);
        SavePrefsManager.SetInt("howATKLv_n", d.howATKLv.Count);
        for (int i = 0; i < d.howATKLv.Count; i++)
        {
            // whichHaveGuYong is written in the same loop with an offset of one. For example, with
            // 3 soldiers the keys are howATKLv0..2 and whichHaveGuYong0..1.
            if (i > 0)
                SavePrefsManager.SetInt("whichHaveGuYong" + (i - 1), d.whichHaveGuYong[i - 1]);
            SavePrefsManager.SetInt("howATKLv" + i, d.howATKLv[i]);
            SavePrefsManager.SetInt("howAttCDLv" + i, d.howAttCDLv[i]);
            SetLong("howATK" + i, d.howATK[i]);
            // The "R" format with the invariant culture writes a double that parses back to the
            // same value in any locale.
            SavePrefsManager.SetString("howAttCD" + i, ((double)d.howAttCD[i]).ToString("R", CultureInfo.InvariantCulture));
            // Damage rankings are written only for positions that both ranking lists have.
            if (i < d.DamPaiHang_One.Count && i < d.DamPaiHang_Two.Count)
            {
                SetLong("DamPaiHang_One" + i, d.DamPaiHang_One[i]);
                SetLong("DamPaiHang_Two" + i, d.DamPaiHang_Two[i]);
            }
        }
        SavePrefsManager.SetInt("whatSkill_YuanGuHuoNiao_1", d.whatSkill_YuanGuHuoNiao_1);
        SavePrefsManager.SetInt("whatSkill_YuanGuHuoNiao_2", d.whatSkill_YuanGuHuoNiao_2);

        //圣器（键同 C_Book.click_ReStartGameYES）
        SavePrefsManager.SetInt("howMuchShengQi", d.ShengQis.Count);
        for (int i = 0; i < d.ShengQis.Count; i++)
        {
            SavePrefsManager.SetInt("ShengQiBianHao" + i, d.ShengQis[i].BianHao);
            SavePrefsManager.SetInt("ShengQiLV" + i, d.ShengQis[i].LV);
        }

        // StampSaveTime sets a non-zero saveTime. toLoadGame uses it to tell a saved game from a
        // new one, and the cloud merge uses it to compare ages.
        FileBasedPrefs.StampSaveTime();
        Debug.Log("toSaveGame");

        // Without a valid session, the cloud request falls back to the local save, and the message
        // says so.
        if (toCloud && Singleton<NakamaManager>.Instance.IsSessionValid)
        {
            toSaveCloud(showNews);
        }
        else if (showNews)
        {
            C_Client.show_littleNews(toCloud ? "未登录，已保存到本地" : "保存成功");
        }
    }

    /// <summary>
    /// async void cannot be awaited, so toSaveGame returns before the upload ends. Every failure
    /// has to be caught here, or it would go unobserved.
    /// </summary>
    private static async void toSaveCloud(bool showNews)
    {
        try
        {
            // The upload is the whole save file model, not only the keys written above.
            await GameDataManager.Instance.SaveToCloudData(FileBasedPrefs.GetSaveFile());
            if (showNews)
                C_Client.show_littleNews("保存云端成功");
        }
        catch (Exception e)
        {
            Debug.Log("toSaveCloud:" + e.ToString());
            if (showNews)
                C_Client.show_littleNews("保存云端失败，请检查网络");
        }
    }
    #endregion

    #region 读档
    /// <summary>
    /// 在新的 C_Date 上（firstSet、alwayMustFirstSet 之后）读回存档。没有存档（新游戏）返回 false
    /// </summary>
    public static bool toLoadGame()
    {
        C_Date d = C_Date.Instance;
        if (d == null || d.ifCanSave == 0)
            return false;
        //还没存过游戏：新游戏
        if (FileBasedPrefs.GetSaveFile().saveTime == 0)
            return false;

        //重新雇佣（免费），按原来的雇佣顺序；幸运草佣兵走商店的读档入口
        d.whatSkill_YuanGuHuoNiao_1 = SavePrefsManager.GetInt("whatSkill_YuanGuHuoNiao_1", 0);
        d.whatSkill_YuanGuHuoNiao_2 = SavePrefsManager.GetInt("whatSkill_YuanGuHuoNiao_2", 0);
        LoadInts("XYC_haveGuYong", d.XYC_haveGuYong);
        List<int> hired = new List<int>();
        // hired keeps every saved entry, even skipped ones, so that hired[i-1] stays aligned with
        // the upgrade keys at index i.
        int n = SavePrefsManager.GetInt("whichHaveGuYong_n", 0);
        for (int i = 0; i < n; i++)
        {
            int who = SavePrefsManager.GetInt("whichHaveGuYong" + i, -1);
            hired.Add(who);
            // Out-of-range ids and soldiers that are already hired are not hired again.
            if (who < 0 || who >= d.guYongs.Count || d.guYongs[who].isBeGuYong)
                continue;
            // A soldier listed in xyc_guYongs is rehired through the clover shop, using its shop
            // position.
            int xyc = Array.IndexOf(xyc_guYongs, who);
            if (xyc >= 0)
                C_pan_XingYunCao.loadGame_xyc_guYong(xyc);
            else
                C_pan_GuYong.toGuYong(who);
        }

        //重放升级（费用、等级技能随之回来），再设回存的攻击力和攻击间隔
        int m = SavePrefsManager.GetInt("howATKLv_n", 0);
        // Index 0 is the hero, so i can reach hired.Count. For example, with m=3 and hired=[5,12],
        // i=0 is the hero, i=1 is guYongs[5] and i=2 is guYongs[12].
        for (int i = 0; i < m && i <= hired.Count; i++)
        {
            int x = 0;
            if (i > 0)
            {
                int who = hired[i - 1];
                // The soldier is looked up in Soldiers because skipped or duplicate entries can
                // shift positions away from the saved order.
                x = who >= 0 && who < d.guYongs.Count ? d.Soldiers.IndexOf(d.guYongs[who]) : -1;
            }
            if (x < 0 || x >= d.Soldiers.Count)
                continue;
            BaseSoldierClass s = d.Soldiers[x];
            // Missing levels default to 1. If AddATK_LV is 1 and the saved level is 4, to_upATK
            // runs three times, so costs and level-based skills come back through the normal path.
            int atkLv = SavePrefsManager.GetInt("howATKLv" + i, 1);
            int cdLv = SavePrefsManager.GetInt("howAttCDLv" + i, 1);
            for (int k = s.AddATK_LV; k < atkLv; k++)
                C_pan_Soldier.to_upATK(x);
            for (int k = s.costAttCD_LV; k < cdLv; k++)
                C_pan_Soldier.to_upAttCD(x);
            // The exact saved ATK and AttCD then replace the replayed values. A missing or
            // unparseable entry keeps the computed one.
            s.ATK = GetLong("howATK" + i, s.ATK);
            double attCD;
            if (double.TryParse(SavePrefsManager.GetString("howAttCD" + i, ""), NumberStyles.Float, CultureInfo.InvariantCulture, out attCD))
                s.AttCD = attCD;
            C_pan_Soldier.showSoldierDate(x);
            // The rankings go to the soldier's current position x but are read from the saved
            // index i.
            if (x < d.DamPaiHang_One.Count && x < d.DamPaiHang_Two.Count)
            {
                d.DamPaiHang_One[x] = GetLong("DamPaiHang_One" + i, 0);
                d.DamPaiHang_Two[x] = GetLong("DamPaiHang_Two" + i, 0);
            }
        }

        //圣器：先得到，再升到存的等级
        int sq = SavePrefsManager.GetInt("howMuchShengQi", 0);
        for (int i = 0; i < sq; i++)
        {
            int bianHao = SavePrefsManager.GetInt("ShengQiBianHao" + i, -1);
            // Ids outside ShengQis_All are skipped.
            if (bianHao < 0 || bianHao >= d.ShengQis_All.Count)
                continue;
            C_ShengQi.toAddAShengQi(bianHao);
            int x = d.ShengQis.IndexOf(d.ShengQis_All[bianHao]);
            // The relic is levelled by the difference from its level after adding. For example,
            // saved 5 and current 1 gives 4 levels.
            C_ShengQi.UpLvEffect_ShengQi(x, SavePrefsManager.GetInt("ShengQiLV" + i, 1) - d.ShengQis[x].LV);
        }

        //崇拜
        d.which_ChongBai = SavePrefsManager.GetInt("which_ChongBai", -1);
        // Worship effects are applied only after which_ChongBai is set back.
        C_Book.Effect_ChongBai();

        //以下直接设回（盖掉重雇、重放时技能给的金币、资源、点击伤害等）
        d.isGameEnd = SavePrefsManager.GetInt("isGameEnd", 0);
        d.isWin = SavePrefsManager.GetBool("isWin", false);
        d.haveShangChuanPaiHang = SavePrefsManager.GetInt("haveShangChuanPaiHang", 0);
        // A missing or unreadable HP or Gold keeps the value already in C_Date.
        d.HP = GetLong("HP", d.HP);
        d.WhichBOSS = SavePrefsManager.GetInt("WhichBOSS", 0);
        d.Gold = GetLong("Gold", d.Gold);
        d.GameTime = SavePrefsManager.GetInt("GameTime", 0);
        d.TongGuanCiShu = SavePrefsManager.GetInt("TongGuanCiShu", 0);
        d.TongGuanCiShu_new = SavePrefsManager.GetInt("TongGuanCiShu_new", 0);
        d.ATK_u = SavePrefsManager.GetInt("ATK_u", d.ATK_u);
        d.howJinHuaMingEr = SavePrefsManager.GetInt("howJinHuaMingEr", 0);
        d.howTianXuanZhiRenGetSQ = SavePrefsManager.GetInt("howTianXuanZhiRenGetSQ", 0);
        d.num_TianCiBaoXiang = SavePrefsManager.GetInt("num_TianCiBaoXiang", 0);
        LoadLongs("ZiYuans", d.ZiYuans);
        LoadInts("Buildings", d.Buildings);
        // Saved prices are taken only for buildings with a count above 0. Buildings at 0 keep the
        // starting price from the new C_Date.
        for (int i = 0; i < d.Buildings.Length; i++)
        {
            //转生时建筑清零而价格没有重置，没有建筑就用初始价格
            if (d.Buildings[i] > 0)
            {
                d.Buildings_price_gold[i] = GetLong("Buildings_price_gold" + i, d.Buildings_price_gold[i]);
                d.Buildings_price_ziYuan[i] = GetLong("Buildings_price_ziYuan" + i, d.Buildings_price_ziYuan[i]);
            }
        }
        d.diXiaoHao = SavePrefsManager.GetInt("diXiaoHao", 0);
        d.showDamInSoldier = SavePrefsManager.GetInt("showDamInSoldier", 0);
        d.showDamInBOSS = SavePrefsManager.GetInt("showDamInBOSS", 0);
        d.showSkill = SavePrefsManager.GetInt("showSkill", 0);
        d.XingYunCao = SavePrefsManager.GetInt("XingYunCao", 0);
        d.XYC_TVcd = SavePrefsManager.GetInt("XYC_TVcd", 0);
        d.XYC_FXcd = SavePrefsManager.GetInt("XYC_FXcd", 0);
        //黄金之心的效果由 C_pan_XingYunCao.goShow 按这个标记加回
        d.XYC_HuangJinZhiXin = SavePrefsManager.GetInt("XYC_HuangJinZhiXin", 0);
        d.XYC_ChongZhiDuoShao = SavePrefsManager.GetInt("XYC_ChongZhiDuoShao", 0);
        LoadInts("XYC_GouMaiJiLu", d.XYC_GouMaiJiLu);
        LoadInts("XYC_FirstBuy", d.XYC_FirstBuy);

        d.isLoadError = false;
        Debug.Log("toLoadGame");
        return true;
    }
    #endregion

    #region long、数组的存取
    /// <summary>
    /// Longs go in as invariant-culture strings and come back through GetLong.
    /// </summary>
    private static void SetLong(string key, long value)
    {
        SavePrefsManager.SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Any missing or unparseable entry returns def.
    /// </summary>
    private static long GetLong(string key, long def)
    {
        long value;
        return long.TryParse(SavePrefsManager.GetString(key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : def;
    }

    /// <summary>
    /// Each element goes under key plus its index, for example Buildings0, Buildings1.
    /// </summary>
    private static void SetInts(string key, ObscuredInt[] values)
    {
        for (int i = 0; i < values.Length; i++)
            SavePrefsManager.SetInt(key + i, values[i]);
    }

    //读到原数组里，没存的位置保留原值
    private static void LoadInts(string key, ObscuredInt[] values)
    {
        // The array length decides how many keys are read, so a longer array keeps its default
        // values past the saved ones.
        for (int i = 0; i < values.Length; i++)
            values[i] = SavePrefsManager.GetInt(key + i, values[i]);
    }

    private static void SetLongs(string key, ObscuredLong[] values)
    {
        for (int i = 0; i < values.Length; i++)
            SetLong(key + i, values[i]);
    }

    private static void LoadLongs(string key, ObscuredLong[] values)
    {
        for (int i = 0; i < values.Length; i++)
            values[i] = GetLong(key + i, values[i]);
    }
    #endregion
}
