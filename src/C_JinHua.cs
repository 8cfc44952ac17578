/*
 * Spends one evolution slot to roll a fourth skill into Skills[3] of the hired soldier picked on
 * the hire panel, and restores that skill when the soldier is hired again. SoliderJinHuaManager
 * does the roll: click_JinHua asks its data for a loot entry, records it, then builds the skill
 * from the JinHuaSkills factory array at the loot id. loadJinHuaSkill is called from
 * C_pan_GuYong.toGuYong, so fresh hires and save-load rehires both get back the skill stored under
 * the soldier's guYongs index.
 */
using System;
using UnityEngine;

/// <summary>
/// 进化（雇佣面板上）：用进化名额给选中的佣兵抽一个第四技能（Skills[3]）。
/// </summary>
public class C_JinHua : MonoBehaviour
{
    //选中的兵在 guYongs 中的下标（C_pan_Soldier 设置；小勇者为 -1）
    public static int theSelectSoldier = -1;

    //进化技能池，下标即 SoliderJinHuaData 的 skillId（共 JinHuaSkillCount 个）
    private static readonly Func<BaseSkillClass>[] JinHuaSkills = new Func<BaseSkillClass>[]
    {
        () => new Skill_BaQi_Class(), () => new Skill_ShenShengJiaChi_Class(), () => new Skill_JinJi_Class(),
        () => new Skill_LiXi_Class(), () => new Skill_LieYanShu_Class(), () => new Skill_MoChuang_Class(),
        () => new Skill_LianJin_Class(), () => new Skill_DingTouChui_Class(), () => new Skill_YaoLi_Class(),
        () => new Skill_FengSheng_Class(), () => new Skill_DaMoBao_Class(), () => new Skill_MoFaLingYu_Class(),
        () => new Skill_DaShangRen_Class(), () => new Skill_MoFaTianMu_Class(), () => new Skill_MoPao_Class(),
        () => new Skill_YiDongSheJi_Class(), () => new Skill_LianZhan_Class(), () => new Skill_JiDong_Class(),
        () => new Skill_ChongFeng_Class(), () => new Skill_KuangBaoJueXing_Class(), () => new Skill_ZhunXinYiJi_Class(),
        () => new Skill_YiDaoLiu_Class(), () => new Skill_YeHun_Class(), () => new Skill_YuJin_Class(),
        () => new Skill_LueDuo_Class(), () => new Skill_QuanNeng_Class(), () => new Skill_YuanGuZhiQu_Class()
    };

    public void click_JinHua()
    {
        // The slot count is checked first, so with no slots left the selection is never looked at.
        if (C_Date.Instance.howJinHuaMingEr <= 0)
        {
            C_Client.show_littleNews("进化名额不足！每打掉一个BOSS，都将获得1个进化名额。");
            return;
        }
        // Both selection fields must agree; the hero leaves theSelectSoldier at -1, and a soldier
        // not yet hired cannot evolve.
        if (C_pan_Soldier.theSelectSoldierNum == -1 || theSelectSoldier < 0 || !C_Date.Instance.guYongs[theSelectSoldier].isBeGuYong)
        {
            C_Client.show_littleNews("请先选择一个已雇佣的佣兵。");
            return;
        }
        int id = theSelectSoldier;
        BaseSoldierClass who = C_Date.Instance.guYongs[id];
        SoliderJinHuaManager manager = SoliderJinHuaManager.Instance;
        SoliderJinHuaData data = manager.GetSoliderJinHuaData(id);
        //不抽到现在的技能
        SkillLootData loot = data.GetSkillLootData(who.Skills[3] != null ? data.skillId : -1);
        // A null loot ends the click before any slot is spent or the manager data is changed.
        if (loot == null)
        {
            C_Client.show_littleNews("没有可以进化的技能了。");
            return;
        }
        manager.UpdateLootJinHuaData(data, loot);
        manager.UpdateSkillId(data, loot.id);

        // The loot id indexes the 27-entry factory array, so each evolution creates a new skill
        // object rather than sharing one.
        who.Skills[3] = JinHuaSkills[loot.id]();
        C_Date.Instance.howJinHuaMingEr--;
        // Skill checks and the soldier row use the position in Soldiers, which is not the same as
        // the guYongs index id.
        int index = C_Date.Instance.Soldiers.IndexOf(who);
        C_SpellSkill.toCheckSkill_EverySkill(index, 3);
        C_pan_Soldier.showSoldierDate(index);
        C_Client.show_XYC_commonNews("{0} 进化了，获得技能 {1} ！", who.Name, "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + who.Name) + "</color>", "<color=#ffff00>" + LanguageUtils.GetTranslation("SkillName/" + who.Skills[3].SkillName) + "</color>");
        // Saving right away writes the decremented howJinHuaMingEr, so the spent slot persists.
        C_SaveLoad.toSaveGame();
    }

    /// <summary>
    /// 读档/雇佣时恢复 guYongs[soldierIndexInGuYongs] 进化过的第四技能；没进化过、或已有第四技能时什么也不做
    /// </summary>
    public static void loadJinHuaSkill(int soldierIndexInGuYongs)
    {
        BaseSoldierClass who = C_Date.Instance.guYongs[soldierIndexInGuYongs];
        // 只有进化过才存有这个键（"{}"以外）
        string saved = SavePrefsManager.GetString(SoliderJinHuaManager.Instance.SoliderJinHuaDataSavePrefix + soldierIndexInGuYongs, "{}");
        // An existing fourth skill is kept. A missing key reads back as the "{}" default, which
        // means no evolution.
        if (who.Skills[3] != null || saved == "{}")
            return;
        int skillId = SoliderJinHuaManager.Instance.GetSoliderJinHuaData(soldierIndexInGuYongs).skillId;
        // An id outside the factory array leaves the slot empty.
        if (skillId >= 0 && skillId < JinHuaSkills.Length)
            who.Skills[3] = JinHuaSkills[skillId]();
    }
}
