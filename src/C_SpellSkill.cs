/*
 * Runs the skill effects tied to game events (game start, level-up, attack-level and
 * attack-speed-level rises, normal attacks and the end of the 骨勇 animation) for the soldier at
 * index whox in C_Date.Instance.Soldiers, plus the shared skills listed in
 * C_Date.Instance.commonSkills. Every public entry point forwards to a private check that matches
 * each skill by its SkillName string and calls that skill's static effect class. The per-skill
 * HaveFaDong flag is the state these checks share: some paths set it and others skip any slot
 * where it is already true, so which path runs first decides whether a skill fires again. Game
 * start and level-up handle slots 0 to 2 themselves and then pass slot 3 to checkSkill_NewSkill.
 */
using UnityEngine;

/// <summary>
/// All dispatch members are static and read only C_Date.Instance, so callers can use them without a
/// C_Date instance of this component; the empty Start adds no behaviour.
/// </summary>
public class C_SpellSkill : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    #region 开始游戏判定计算
    ///<summary>
    /// 检查执行技能 开始游戏
    /// </summary>
    public static void toCheckSkill_start(int whox)
    {
        // Slots 0 to 2 are handled first, then toCheckSkill_NewSkill handles slot 3, the only slot
        // checkSkill_start's loop never reaches.
        checkSkill_start(whox);    
        toCheckSkill_NewSkill(whox);
    }

    ///<summary>
    /// 检查执行技能 开始游戏
    /// </summary>
    private static void checkSkill_start(int whox)
    {
        // whox must be a valid index into Soldiers, and the soldier's Skills array is indexed
        // directly below, so its length must be at least 3 here and at least 4 once
        // toCheckSkill_NewSkill runs.
        var dateSoldier = C_Date.Instance.Soldiers[whox];
        // The bound is a fixed 3, not Skills.Length, so slot 3 is only ever reached through
        // checkSkill_NewSkill.
        for (int i = 0; i < 3; i++)
        {
            // A null slot or a skill whose UnlockLV is above the soldier's LV is skipped.
            // HaveFaDong is not read here, so a matching skill fires on every call whether or not
            // an earlier path already set the flag.
            if (dateSoldier.Skills[i] != null&&dateSoldier.LV>= dateSoldier.Skills[i].UnlockLV)
            {
                switch (dateSoldier.Skills[i].SkillName)
                {
                    // Names with no case fall through the switch, and nothing happens for them.
                    case "烹饪":
                        Skill_PengRen_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "八岐":
                        // Slots 0 to 2 always pass false as the third argument.
                        // checkSkill_NewSkill passes true for the same skills when they sit in
                        // slot 3.
                        Skill_BaQi_Class.SkillEffect(dateSoldier, whox, false);
                        break;
                    case "过去重现":
                        Skill_GuoQuChongXian_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "神圣加持":
                        Skill_ShenShengJiaChi_Class.SkillEffect(dateSoldier, whox, false);
                        // Setting the flag after the effect makes checkSkill_LvUp and
                        // checkSkill_NewSkill skip this slot from now on. The 烹饪, 八岐 and 过去重现
                        // cases above leave the flag unchanged.
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "魔之颤抖":
                        Skill_MoZhiChanDou_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "金鸡":
                        Skill_JinJi_Class.SkillEffect(dateSoldier, whox, false);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "食能":
                        Skill_ShiNeng_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "利息":
                        Skill_LiXi_Class.SkillEffect(dateSoldier, whox, false);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                }
            }
        }
    }
    #endregion

    #region 等级提升时检查判定计算

    ///<summary>
    /// 检查执行技能 LV提升
    /// </summary>
    public static void toCheckSkill_LvUp(int whox)
    {
        // Same order as the game-start path: slots 0 to 2 first, then slot 3 through
        // toCheckSkill_NewSkill.
        checkSkill_LvUp(whox);
        toCheckSkill_NewSkill(whox);
    }


    ///<summary>
    /// 检查执行技能 LV提升
    /// </summary>
    private static void checkSkill_LvUp(int whox)
    {
        // Reads the same soldier record as the other checks, so flags set here are seen by every
        // later call for this whox.
        var dateSoldier = C_Date.Instance.Soldiers[whox];
        // As in checkSkill_start, slot 3 is left to checkSkill_NewSkill.
        for (int i = 0; i < 3; i++) 
        {
            // The HaveFaDong test makes most of these skills fire once. For example, with LV 4 and
            // UnlockLV 5 the slot is skipped; at LV 5 the effect runs and the flag is set; at LV 6
            // the slot is skipped again.
            if (dateSoldier.Skills[i] != null && dateSoldier.LV >= dateSoldier.Skills[i].UnlockLV&&dateSoldier.Skills[i].HaveFaDong==false)
            {                
                // Any skill in slots 0 to 2 that is not named below does nothing on level-up.
                switch (dateSoldier.Skills[i].SkillName)
                {
                    case "潜能激发":
                        Skill_QianNengJiFa_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "聪慧":
                        Skill_CongHui_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "冰封世界":
                        Skill_BingFengShiJie_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "经验":
                        Skill_JingYan_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "烈焰术":
                        // As in checkSkill_start, the third argument is false because only slots 0
                        // to 2 reach this switch.
                        Skill_LieYanShu_Class.SkillEffect(dateSoldier, whox, false);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "熔岩建造":
                        Skill_RongYanJianZao_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "魔创":
                        Skill_MoChuang_Class.SkillEffect(dateSoldier, whox, false);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "炼金":
                        Skill_LianJin_Class.SkillEffect(dateSoldier, whox, false);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "钉头锤":
                        Skill_DingTouChui_Class.SkillEffect(dateSoldier, whox, false);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "妖力":
                        Skill_YaoLi_Class.SkillEffect(dateSoldier, whox, false);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "丰盛":
                        //是资源类技能 所以要放在LVUP里面 每次升级都要判定
                        Skill_FengSheng_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "大魔爆":
                        Skill_DaMoBao_Class.SkillEffect(dateSoldier, whox, false);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "魔法领域":
                        //因为开局加后续每次进战斗都会检查所以会叠buff 所以只能放在LVUP里面
                        Skill_MoFaLingYu_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "丰收":
                        Skill_FengShou_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "万主":
                        Skill_WanZhu_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "冰魂附力":
                        //是资源类技能 所以要放在LVUP里面
                        Skill_BingHunFuLi_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "极速冷却":
                        Skill_JiSuLengQue_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "惩戒":
                        Skill_ChengJie_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "未来临今":
                        Skill_WeiLaiLinJin_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "天使联盟":
                        //因为开局加后续每次进战斗都会检查所以会叠buff 所以只能放在LVUP里面
                        Skill_TianShiLianMeng_Class.SkillEffect(dateSoldier, whox);
                        // This case runs two effects and leaves HaveFaDong unchanged, so while the
                        // flag stays false both run again on every level-up call.
                        Skill_TianShiLianMeng_Class.SkillEffect_LVUp(dateSoldier, whox);
                        break;
                    case "鸡鸣破晓":
                        //因为开局加后续每次进战斗都会检查所以会叠buff 所以只能放在LVUP里面
                        Skill_JiMingPoXiao_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "协同攻击":
                        Skill_XieTongGongJi_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "传授经验":
                        Skill_ChuanShouJingYan_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "力量涌现":
                        Skill_LiLiangYongXian_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "神之厨师":
                        Skill_ShenZhiChuShi_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "战争之心":
                        Skill_ZhanZhengZhiXin_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "鹿神的教诲":
                        // HaveFaDong is not set here, so this effect runs on each level-up call
                        // while the flag stays false.
                        Skill_LuShenDeJiaoHui_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "永冻之心":
                        Skill_YongDongZhiXin_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "大商人":
                        //是资源类技能 所以要放在LVUP里面 每次升级都要判定
                        Skill_DaShangRen_Class.SkillEffect(dateSoldier, whox, false);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "魔法天幕":
                        Skill_MoFaTianMu_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "魔炮":
                        Skill_MoPao_Class.SkillEffect(dateSoldier, whox, false);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                    case "移动射击":
                        Skill_YiDongSheJi_Class.SkillEffect(dateSoldier, whox, false);
                        dateSoldier.Skills[i].HaveFaDong = true;
                        break;
                }
            }
        }
    }
    #endregion

    #region 攻击力等级提升时检查判定计算

    ///<summary>
    /// 检查执行技能 ATK_Lv
    /// </summary>
    public static void toCheckSkill_ATKLvUp(int whox)
    {
        // Unlike the game-start and level-up paths, this one makes no separate slot-3 call,
        // because the loop below already covers every slot.
        checkSkill_ATKLvUp(whox);
    }
    

    ///<summary>
    /// 检查执行技能 ATK_Lv
    /// </summary>
    private static void checkSkill_ATKLvUp(int whox)
    {
        var dateSoldier = C_Date.Instance.Soldiers[whox];
        // Loops over the full Skills.Length, so slot 3 and any later slots are included.
        // HaveFaDong is neither read nor set, so every matching skill fires on each call.
        for (int i = 0; i < dateSoldier.Skills.Length; i++) 
        {
            if (dateSoldier.Skills[i] != null &&dateSoldier.LV >= dateSoldier.Skills[i].UnlockLV)
            { 
                switch (dateSoldier.Skills[i].SkillName)
                {
                    case "成长I":
                        Skill_ChengZhangOne_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "全能":
                        // 全能 shares one effect method across paths; this path passes 1, and the
                        // attack-speed path passes 2.
                        Skill_QuanNeng_Class.SkillEffect(dateSoldier, whox,1);
                        break;
                    case "力量巨剑":
                        Skill_LiLiangJvJian_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "重装":
                        Skill_ZhongZhuang_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "远古之躯":
                        Skill_YuanGuZhiQu_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "炎主":
                        //检查炎主技能
                        Skill_YanZhu_Class.SkillEffect_ATKLvUp(dateSoldier, whox);
                        break;
                    case "巫之道":
                        Skill_WuZhiDao_Class.SkillEffect(dateSoldier, whox);
                        break;
                }
            }
        }
    }
    #endregion

    #region 攻击速度等级提升时检查判定计算

    ///<summary>
    /// 检查执行技能 AttCD_Lv
    /// </summary>
    public static void toCheckSkill_AttCDLvUp(int whox)
    {
        // Mirrors the attack-level path, but reacts to the attack-speed level.
        checkSkill_AttCDLvUp(whox);
    }
    

    ///<summary>
    /// 检查执行技能 AttCD_Lv
    /// </summary>
    private static void checkSkill_AttCDLvUp(int whox)
    {
        var dateSoldier = C_Date.Instance.Soldiers[whox];
        // Covers every slot and ignores HaveFaDong, so each matching skill fires on each call.
        for (int i = 0; i < dateSoldier.Skills.Length; i++) 
        {
            if (dateSoldier.Skills[i] != null &&dateSoldier.LV >= dateSoldier.Skills[i].UnlockLV)
            { 
                switch (dateSoldier.Skills[i].SkillName)
                {
                    case "疾速":
                        Skill_JiSu_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "全能":
                        // Passes 2 where checkSkill_ATKLvUp passes 1 for the same 全能 skill.
                        Skill_QuanNeng_Class.SkillEffect(dateSoldier, whox,2);
                        break;
                    case "炎主":
                        //检查炎主技能
                        Skill_YanZhu_Class.SkillEffect_AttCDLvUp(dateSoldier, whox);
                        break;
                    case "魔之道":
                        Skill_MoZhiDao_Class.SkillEffect(dateSoldier, whox);
                        break;
                }
            }
        }
    }

    #endregion

    #region 骨勇动画结束时技能检查 对炎主特化
    ///<summary>
    /// 检查执行技能 骨勇动画结束时
    /// </summary>
    public static void toCheckSkill_WhenGuYong(int whox)
    {
        // Has no slot-3 step, because the loop covers all slots.
        checkSkill_WhenGuYong(whox);
    }


    ///<summary>
    /// 检查执行技能 骨勇动画结束时
    /// </summary>
    private static void checkSkill_WhenGuYong(int whox)
    {
        var dateSoldier = C_Date.Instance.Soldiers[whox];
        // Every slot is scanned but only 炎主 has a case; other names fall through with no effect.
        for (int i = 0; i < dateSoldier.Skills.Length; i++)
        {
            if (dateSoldier.Skills[i] != null && dateSoldier.LV >= dateSoldier.Skills[i].UnlockLV)
            {
                switch (dateSoldier.Skills[i].SkillName)
                {
                    case "炎主":
                        //执行炎主技能效果 这样当因为骨勇打死敌人杀敌时 可以在这里判定
                        Skill_YanZhu_Class.SkillEffect_WhenGuYong(dateSoldier, whox);
                        break;
                }
            }
        }
    }
    #endregion

    #region 普通攻击时技能检查

    ///<summary>
    /// 检查执行技能 普攻时
    /// </summary>
    public static void toCheckSkill_Attack(int whox)
    {
        // Called per normal attack, so every matching skill below fires on each attack.
        checkSkill_Attack(whox);
    }

    ///<summary>
    /// 检查执行技能 普攻时
    /// </summary>
    private static void checkSkill_Attack(int whox)
    {
        var dateSoldier = C_Date.Instance.Soldiers[whox];
        // Covers all slots with no HaveFaDong check, so nothing here is limited to one use.
        for (int i = 0; i < dateSoldier.Skills.Length; i++) 
        {
            if (dateSoldier.Skills[i] != null &&dateSoldier.LV >= dateSoldier.Skills[i].UnlockLV)
            { 
                switch (dateSoldier.Skills[i].SkillName)
                {
                    case "成长II":
                        Skill_ChengZhangTwo_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "准心一击":
                        Skill_ZhunXinYiJi_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "连斩":
                        Skill_LianZhan_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "夜魂":
                        Skill_YeHun_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "一刀流":
                        Skill_YiDaoLiu_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "炎剑":
                        Skill_YanJian_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "掠夺":
                        Skill_LueDuo_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "火焰迸发":
                        Skill_HuoYanBengFa_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "机动":
                        Skill_JiDong_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "统军":
                        Skill_TongJun_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "冲锋":
                        Skill_ChongFeng_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "余烬":
                        Skill_YuJin_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "吞月":
                        Skill_TunYue_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "圣洁之力":
                        Skill_ShengJieZhiLi_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "噬炎":
                        Skill_ShiYan_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "传说之剑":
                        Skill_ChuanShuoZhiJian_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "借势":
                        Skill_JieShi_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "两根香蕉":
                        Skill_LiangGenXiangJiao_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "饱腹":
                        Skill_BaoFu_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "食粮":
                        Skill_ShiLiang_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "冰摄":
                        Skill_BingShe_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "冰女":
                        Skill_BingNv_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "魔之颤抖":
                        // 魔之颤抖 also appears in checkSkill_start, where SkillEffect runs and the
                        // flag is set. That flag does not stop this SkillEffect_Attack call,
                        // because HaveFaDong is not read on this path.
                        Skill_MoZhiChanDou_Class.SkillEffect_Attack(dateSoldier, whox);
                        break;
                    case "光与暗":
                        Skill_GuangYuAn_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "万魔之力":
                        Skill_WanMoZhiLi_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "庞大":
                        Skill_PangDa_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "天选之人":
                        Skill_TianXuanZhiRen.SkillEffect(dateSoldier, whox);
                        break;
                    case "狂暴觉醒":
                        Skill_KuangBaoJueXing_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "小人领导者":
                        Skill_XiaoRenLingDaoZhe_Class.SkillEffect(dateSoldier, whox);
                        break;
                    case "终极奥义":
                        Skill_ZhongJiAoYi_Class.SkillEffect(dateSoldier, whox);
                        break;
                }
            }
        }
    }
    #endregion

    #region 统帅技能 等级提升时检查判定计算

    ///<summary>
    /// 检查执行统帅技能 LV提升
    /// </summary>
    public static void toCheckSkill_LvUp_common(int whox)
    {
        // Shared skills come from C_Date.Instance.commonSkills rather than the soldier's own
        // slots; whox only chooses which soldier record is passed to each effect.
        checkSkill_LvUp_common(whox);
    }

    ///<summary>
    /// 检查执行 LV提升
    /// </summary>
    private static void checkSkill_LvUp_common(int whox)
    {
        // The soldier record is passed to each effect, but its LV, UnlockLV values and HaveFaDong
        // flags are never checked on the shared-skill paths.
        var dateSoldier = C_Date.Instance.Soldiers[whox];
        // Each entry in the list is matched separately, so a name listed twice fires twice and an
        // empty list fires nothing.
        for (int i = 0; i < C_Date.Instance.commonSkills.Count; i++) {

            switch (C_Date.Instance.commonSkills[i])
            {
                case "聪慧":
                    // The shared 聪慧 effect is a separate method from the slot-based
                    // Skill_CongHui_Class.SkillEffect called in checkSkill_LvUp; both can run for
                    // the same level-up if the caller uses both entry points.
                    Skill_CongHui_Class.SkillEffect_commonSkill(dateSoldier, whox);
                    break;
            }            
        }
    }
    #endregion

    #region 统帅技能 攻击等级提升时检查判定计算

    ///<summary>
    /// 检查执行统帅技能 ATK_Lv
    /// </summary>
    public static void toCheckSkill_ATKLvUp_common(int whox)
    {
        checkSkill_ATKLvUp_common(whox);
    }

    ///<summary>
    /// 检查执行 ATK_Lv
    /// </summary>
    private static void checkSkill_ATKLvUp_common(int whox)
    {
        var dateSoldier = C_Date.Instance.Soldiers[whox];
        // Same pattern as the level-up shared check: one switch per list entry, with no level or
        // flag test.
        for (int i = 0; i < C_Date.Instance.commonSkills.Count; i++)
        {
            switch (C_Date.Instance.commonSkills[i])
            {
                case "万主":
                    // Uses the shared-skill method of the class that checkSkill_LvUp also calls
                    // for a slotted 万主.
                    Skill_WanZhu_Class.SkillEffect_commonSkill(dateSoldier, whox);
                    break;
            }
        }
    }
    #endregion

    #region 统帅技能 攻击速度等级提升时检查判定计算

    ///<summary>
    /// 检查执行统帅技能 AttCD_Lv
    /// </summary>
    public static void toCheckSkill_AttCDLvUp_common(int whox)
    {
        checkSkill_AttCDLvUp_common(whox);
    }

    ///<summary>
    /// 检查执行 AttCD_Lv
    /// </summary>
    private static void checkSkill_AttCDLvUp_common(int whox)
    {
        var dateSoldier = C_Date.Instance.Soldiers[whox];
        // Same list walk, triggered by the attack-speed level rather than the attack level.
        for (int i = 0; i < C_Date.Instance.commonSkills.Count; i++)
        {
            switch (C_Date.Instance.commonSkills[i])
            {
                case "极速冷却":
                    Skill_JiSuLengQue_Class.SkillEffect_commonSkill(dateSoldier, whox);
                    break;
            }
        }
    }
    #endregion

    #region 统帅技能 普通攻击时技能检查

    ///<summary>
    /// 检查执行统帅技能 普攻时
    /// </summary>
    public static void toCheckSkill_Attack_common(int whox)
    {
        checkSkill_Attack_common(whox);
    }

    ///<summary>
    /// 检查执行技能 普攻时
    /// </summary>
    private static void checkSkill_Attack_common(int whox)
    {
        var dateSoldier = C_Date.Instance.Soldiers[whox];
        // Called per normal attack; each listed shared skill with a case here fires on each
        // attack.
        for (int i = 0; i < C_Date.Instance.commonSkills.Count; i++) 
        {
            switch (C_Date.Instance.commonSkills[i])
            {
                case "惩戒":
                    Skill_ChengJie_Class.SkillEffect_commonSkill(dateSoldier, whox);
                    break;
                case "过去重现":
                    Skill_GuoQuChongXian_Class.SkillEffect_commonSkill(dateSoldier, whox);
                    break;
                case "天使联盟":
                    Skill_TianShiLianMeng_Class.SkillEffect_commonSkill(dateSoldier, whox);
                    break;
                case "协同攻击":
                    Skill_XieTongGongJi_Class.SkillEffect_commonSkill(dateSoldier, whox);
                    break;
            }
        }
    }

    #endregion

    #region 统帅技能 加速资源生成效果检查判定计算

    ///<summary>
    /// 检查执行统帅技能 资源生成
    /// </summary>
    public static void toCheckSkill_ZiYuanProduct_common(int whichZiYuan, long how)
    {
        // Takes a resource index and an amount instead of a soldier index, so this path never
        // reads a soldier.
        checkSkill_ZiYuanProduct_common(whichZiYuan,how);
    }

    ///<summary>
    /// 检查执行 资源生成
    /// </summary>
    private static void checkSkill_ZiYuanProduct_common(int whichZiYuan, long how)
    {
        // The pair whichZiYuan and how is forwarded unchanged to each matching effect. When a name
        // appears twice in commonSkills, its effect receives the same pair twice.
        for (int i = 0; i < C_Date.Instance.commonSkills.Count; i++)
        {
            switch (C_Date.Instance.commonSkills[i])
            {
                case "丰收":
                    Skill_FengShou_Class.SkillEffect_commonSkill(whichZiYuan,how);
                    break;
                case "冰魂附力":
                    Skill_BingHunFuLi_Class.SkillEffect_commonSkill(whichZiYuan,how);
                    break;
                case "食能":
                    Skill_ShiNeng_Class.SkillEffect_commonSkill(whichZiYuan,how);
                    break;
            }
        }
    }
    #endregion

    #region 检查执行技能 用于检查新解锁的技能是否能发动
    ///<summary>
    /// 检查执行技能 检查能发动的第四技能
    /// </summary>
    public static void toCheckSkill_NewSkill(int whox)
    {
        // The fixed index 3 targets the fourth slot, so the soldier's Skills array needs at least
        // four entries or the lookup throws.
        checkSkill_NewSkill(whox,3);
    }

    ///<summary>
    /// 检查执行技能 检查指定技能能否发动
    /// </summary>
    public static void toCheckSkill_EverySkill(int whox,int whichSkill)
    {
        // Allows any slot index to be checked through the same once-only logic; for indexes below
        // 3 the effects get false as their third argument.
        checkSkill_NewSkill(whox, whichSkill);
    }


    ///<summary>
    /// 检查执行技能 检查指定技能能否发动
    /// </summary>
    private static void checkSkill_NewSkill(int whox,int whichSkill)
    {
        // Reads the same record the loop-based checks use, so a flag set by checkSkill_start or
        // checkSkill_LvUp also stops this method for that slot.
        var dateSoldier = C_Date.Instance.Soldiers[whox];
        
        // Fires only for a filled, unlocked slot whose HaveFaDong is still false, so each slot
        // fires here at most once until something clears the flag.
        if (dateSoldier.Skills[whichSkill] != null && dateSoldier.LV >= dateSoldier.Skills[whichSkill].UnlockLV && dateSoldier.Skills[whichSkill].HaveFaDong==false)
        {
            // toJuDe is true only for whichSkill 3 or higher. For example, toCheckSkill_NewSkill
            // passes 3 and gets true, while toCheckSkill_EverySkill with whichSkill 1 gets false,
            // the same value the slot 0 to 2 loops pass.
            bool toJuDe = true;
            if (whichSkill < 3)
            {
                toJuDe = false;
            }

                // Only the names below do anything here. Other skills, such as 聪慧, fall through
                // with HaveFaDong left false, so a later call checks them again with no effect.
                switch (dateSoldier.Skills[whichSkill].SkillName)
                {
                    case "八岐":
                        Skill_BaQi_Class.SkillEffect(dateSoldier, whox,toJuDe);
                        // Every case in this switch sets the flag, unlike checkSkill_start and
                        // checkSkill_LvUp, where a few cases leave it unchanged.
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "神圣加持":
                        Skill_ShenShengJiaChi_Class.SkillEffect(dateSoldier, whox,toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "金鸡":
                        Skill_JinJi_Class.SkillEffect(dateSoldier, whox, toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "利息":
                        Skill_LiXi_Class.SkillEffect(dateSoldier, whox, toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "烈焰术":
                        Skill_LieYanShu_Class.SkillEffect(dateSoldier, whox, toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "魔创":
                        Skill_MoChuang_Class.SkillEffect(dateSoldier, whox, toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "炼金":
                        Skill_LianJin_Class.SkillEffect(dateSoldier, whox, toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "钉头锤":
                        Skill_DingTouChui_Class.SkillEffect(dateSoldier, whox, toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "妖力":
                        Skill_YaoLi_Class.SkillEffect(dateSoldier, whox, toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "丰盛":
                        //是资源类技能 所以要放在LVUP里面 每次升级都要判定
                        Skill_FengSheng_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "大魔爆":
                        Skill_DaMoBao_Class.SkillEffect(dateSoldier, whox,toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "魔法领域":
                        //因为开局加后续每次进战斗都会检查所以会叠buff 所以只能放在LVUP里面
                        Skill_MoFaLingYu_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "大商人":
                        //是资源类技能 所以要放在LVUP里面 每次升级都要判定
                        Skill_DaShangRen_Class.SkillEffect(dateSoldier, whox,toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "魔法天幕":
                        Skill_MoFaTianMu_Class.SkillEffect(dateSoldier, whox);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "魔炮":
                        Skill_MoPao_Class.SkillEffect(dateSoldier, whox,toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                    case "移动射击":
                        Skill_YiDongSheJi_Class.SkillEffect(dateSoldier, whox,toJuDe);
                        dateSoldier.Skills[whichSkill].HaveFaDong = true;
                        break;
                }
        }
    }
    #endregion
}
