/*
 * Holds the game's mutable state in one object reached through the static Instance: HP, gold,
 * seven resource slots, six buildings with prices and production intervals, multipliers, shop
 * counters, unit and relic catalogues and leaderboard lists. InitInstance must run first, because
 * alwayMustFirstSet writes to Instance's leaderboard lists. alwayMustFirstSet builds the fixed
 * catalogues: 42 hireable units, 17 relics and the building tables. firstSet resets per-run values
 * for a new or restarted game, and it replaces the unit and relic lists with empty ones. Most
 * numbers use CodeStage Anti-Cheat obscured types, which convert implicitly to and from plain
 * numbers.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// A plain class rather than a MonoBehaviour, so Unity calls none of these methods and callers must
/// run the setup methods themselves.
/// </summary>
public class C_Date
{
    /// <summary>
    /// Static, so it sizes whatSoldierSkill both at field initialisation and again in
    /// alwayMustFirstSet; firstSetGuYong adds the same number of units, 42.
    /// </summary>
    public static int Solider_Count = 42;
    #region 常量参数
    //是不是新版本
    public ObscuredInt isNewBanBen = 0;
    //什么时候游戏结束的，0：没有结束 1：玩家血量不足 2：玩家完成BOSS挑战
    public ObscuredInt isGameEnd = 0;
    //最后有没有赢
    public ObscuredBool isWin = false;
    public ObscuredInt haveShangChuanPaiHang = 0;
    //玩家血量
    public ObscuredLong HP = 90000000000000;
    /// <summary>
    /// firstSet puts this back to 1800 on every new game.
    /// </summary>
    public ObscuredInt eventTime = 1800;
    public int Soldier_ShengJiBeiShu = 1;
    public ObscuredInt TongGuanCiShu = 0;
    public ObscuredInt TongGuanCiShu_new = 0;
    public ObscuredInt WhichBOSS= 0;
    //玩家金币
    public ObscuredLong Gold=0;
    public ObscuredInt GameTime=0;
    //玩家資源
    public ObscuredLong[] ZiYuans=new ObscuredLong[7];
    //建筑划
    public ObscuredInt[] Buildings = new ObscuredInt[6];
    //建筑价格
    public ObscuredLong[] Buildings_price_gold = new ObscuredLong[6];//300，500，2000，2000，8000，10000
    /// <summary>
    /// Filled in alwayMustFirstSet; until then all six entries are 0.
    /// </summary>
    public ObscuredInt[] Buildings_name_ziYuan = new ObscuredInt[6];
    /// <summary>
    /// In the table set by alwayMustFirstSet the first two buildings cost no resources and the
    /// other four cost 10 each.
    /// </summary>
    public ObscuredLong[] Buildings_price_ziYuan = new ObscuredLong[6];
    /// <summary>
    /// Index i lines up with Buildings[i] and the price arrays; alwayMustFirstSet assigns the same
    /// six values again.
    /// </summary>
    public ObscuredInt[] ProduceCD = new ObscuredInt[6] { 3, 4, 7, 7, 11, 12 };

    //视频，新建筑/兵种解锁藏品，金币资源加成藏品分开用
    public List<string> commonSkills = new List<string>();
    /// <summary>
    /// These five multipliers start at 1 and firstSet sets each back to 1, so a restart drops any
    /// bonus gathered in the last run.
    /// </summary>
    public ObscuredFloat ZiYuan_CanShu=1f;//资源倍数
    public ObscuredFloat Skill_CanShu=1f;//技能倍数
    public ObscuredFloat Gold_CanShu= 1f;  //金币倍数
    public ObscuredFloat GaiLv_CanShu = 1f;  //建筑、兵种概率倍数
    public ObscuredFloat GaiLv_SpellAgain = 1f;  //兵种技能概率倍数
    public  string playerName;
    public int diXiaoHao;//0 = 不减 其他 = 减
    public  int showDamInSoldier;
    public int showDamInBOSS;
    public int showSkill;

    //每日大回馈
    public ObscuredInt howTianXuanZhiRenGetSQ=0;//每轮这个人有没有领过
    /// <summary>
    /// Fixed at seven entries, which matches firstSet's loop bound of 7 when it resets each entry
    /// to 1.
    /// </summary>
    public ObscuredDouble[] ATK_CanShu = new ObscuredDouble[7] {1,1,1,1,1,1,1 };//各转生的伤害。
    public ObscuredFloat  CDMin_CanShu = 1f;  //CD倍数

    //新玩家特惠包
    public ObscuredInt XingYunCao = 0;//幸运草
    public ObscuredInt num_TianCiBaoXiang = 0;//天赐宝箱
    /// <summary>
    /// firstSet clears all twelve entries by looping to Length, so resizing the array needs no
    /// change there.
    /// </summary>
    public ObscuredInt[] XYC_haveGuYong = new ObscuredInt[12];//前4个0,1,2,3,代表黄金5，6，7，8条的人而后（4+0）（4+1）。
    public int XYCsc_jieDuan;//第几阶段
    /// <summary>
    /// firstSet sets this and XYC_FXcd to 0 only while isFirstGame is still 0; later restarts leave
    /// both as they are.
    /// </summary>
    public ObscuredInt XYC_TVcd = 1800;
    public ObscuredInt XYC_HuangJinZhiXin = 0;//观看视频延时30分钟
    public ObscuredInt XYC_FXcd = 86400;
    public ObscuredInt XYC_ChongZhiDuoShao = 0;//充值多少钱
    public ObscuredInt[] XYC_GouMaiJiLu = new ObscuredInt[18];
    public ObscuredInt[] XYC_FirstBuy = new ObscuredInt[6];

    //存储
    public int ifCanSave;
    public bool ifCanAutoSave = true;
    public bool isLoadError = true;
    //我是否是新的游戏
    public ObscuredInt which_ChongBai =-1;
    public ObscuredInt isNewWorld = 1;
    /// <summary>
    /// firstSet sets this to 1 after its first-login branch, so that branch runs only on the first
    /// call.
    /// </summary>
    public ObscuredInt isFirstGame = 0;  //是否已经进行过第一次游戏
    /// <summary>
    /// These five lists are recreated empty by firstSet.
    /// </summary>
    public List<ObscuredInt> whichHaveGuYong = new List<ObscuredInt>();
    public List<ObscuredInt> howATKLv = new List<ObscuredInt>();
    public List<ObscuredInt> howAttCDLv = new List<ObscuredInt>();
    public List<ObscuredLong> howATK = new List<ObscuredLong>();
    public List<ObscuredDouble> howAttCD = new List<ObscuredDouble>();

    public ObscuredLong dailyGiftTime = 0;

    public int ATK_u = 1;

    //List存单位
    public List<BaseSoldierClass> Soldiers = new List<BaseSoldierClass>();
    //List存兵的image
    public List<UnityEngine.UI.Image> Soldier_imgs = new List<UnityEngine.UI.Image>();
    //List存通用来通关的兵
    public List<BaseSoldierClass> guYongs = new List<BaseSoldierClass>();
    //把通用兵的btn们存这
    public List<UnityEngine.UI.Button> guYong_btns = new List<UnityEngine.UI.Button>();
    //List存圣器面板所需：
    public List<BaseShengQiClass> ShengQis = new List<BaseShengQiClass>();
    public List<UnityEngine.UI.Image> ShengQi_imgs = new List<UnityEngine.UI.Image>();
    public List<BaseShengQiClass> ShengQis_All = new List<BaseShengQiClass>();
    //技能数组，对上一个兵来说，下1个兵的技能是什么,最后一个兵单独算，所以不是Solider_Count-1
   
    public ObscuredInt[] whatSoldierSkill = new ObscuredInt[Solider_Count];
    //御古·惠鸟点击技能
    public ObscuredInt whatSkill_YuanGuHuoNiao_1;
    public ObscuredInt whatSkill_YuanGuHuoNiao_2;
    public bool isStartError = false;
    //进化多少等级
    public ObscuredInt howJinHuaMingEr=0;



    //排行榜
    public List<long> DamPaiHang_One=new List<long>();
    public List<long> DamPaiHang_Two = new List<long>();
    #endregion
    #region 常数区

    /// <summary>
    /// Null until InitInstance runs.
    /// </summary>
    public static C_Date Instance;

    #endregion
    //！！必须在Start中进行的初始化
    public void alwayMustFirstSet()
    {
        // Each call replaces these static lists on C_ShengQi with new empty ones.
        C_ShengQi.txt_ShengQiNames = new List<Text>();
        C_ShengQi.txt_ShengQiLVs = new List<Text>();
        
        // firstSet recreates Soldiers empty, so this entry is lost if firstSet runs afterwards.
        Soldiers.Add(new soldier_xiaoYongZhe_Class());
        // Goes through Instance rather than this, so a NullReferenceException follows if
        // InitInstance has not run; each call appends one more 0.
        Instance.DamPaiHang_One.Add(0);
        Instance.DamPaiHang_Two.Add(0);
        
        firstSetGuYong();
        // Appends without clearing first, so a second call leaves all 17 relics in the list twice.
        firstSetShengQi_All();
        
        //6个建筑的所需资源数目, 划分及其价格
        Buildings_name_ziYuan = new ObscuredInt[] {6,6,1,1,2,3};
        Buildings_price_gold = new ObscuredLong[] { 300,500,2000,2000,8000,10000 };
        Buildings_price_ziYuan = new ObscuredLong[] { 0, 0, 10, 10, 10, 10 };
        //6个建筑的产出CD
        ProduceCD = new ObscuredInt[] { 3, 4, 7, 7,11,12 };
        //建立技能列表
        whatSoldierSkill = new ObscuredInt[Solider_Count];

        C_pan_Soldier.theSelectSoldierNum = -1;
    }

    public static void InitInstance()
    {
        // Replaces any earlier instance; code that kept a reference to the old object keeps seeing
        // the old state.
        C_Date.Instance = new C_Date();
    }

    //游戏首次开始时，需要初始化的变量(再次Set是为了重开游戏)
    public void firstSet()
    {
        Debug.Log("firstSet");
        isGameEnd = 0;
        haveShangChuanPaiHang = 0;
        // A new game starts with 1000000 HP, far below the field initialiser of 90000000000000.
        HP  = 1000000;
        Gold =100;
        GameTime = 0;
        eventTime = 1800;

        // All seven resource slots are cleared, and the six buildings.
        for (int a=0;a<6;a++)
        {
            // ZiYuans has seven slots but Buildings only six, so the loop stops at 6 and slot 6 is
            // cleared on its own.
            ZiYuans[a] = 0;
            Buildings[a] = 0;
        }
        ZiYuans[6] = 0;

        commonSkills = new List<string>();
        
        ZiYuan_CanShu= 1f;
        Skill_CanShu=1f;
        Gold_CanShu = 1f;
        GaiLv_CanShu = 1f;
        GaiLv_SpellAgain = 1;

        howTianXuanZhiRenGetSQ = 0;
        num_TianCiBaoXiang = 0;

        CDMin_CanShu = 1f;

        for (int a=0;a<XYC_haveGuYong.Length;a++)
            XYC_haveGuYong[a] = 0;

        if (isFirstGame == 0)//在游戏登录界面
        {
            if (Application.platform == RuntimePlatform.Android)
                XYC_TVcd = 0;
            else
                XYC_TVcd = 0;

            XYC_FXcd = 0;
        }

        isFirstGame = 1;

        whichHaveGuYong = new List<ObscuredInt>();
        howATKLv = new List<ObscuredInt>();
        howAttCDLv = new List<ObscuredInt>();
        howATK = new List<ObscuredLong>();
        howAttCD = new List<ObscuredDouble>();
        
        ATK_u = 1;
        which_ChongBai = -1;
        // Fresh empty lists; whatever alwayMustFirstSet put in Soldiers, guYongs and ShengQis_All
        // is discarded here.
        Soldiers = new List<BaseSoldierClass>();
        //兵的UI
        Soldier_imgs = new List<UnityEngine.UI.Image>();
        //初始化通用通关兵
        guYongs = new List<BaseSoldierClass>() ;
        guYong_btns = new List<UnityEngine.UI.Button>();
        //初始化圣器 
        ShengQis_All = new List<BaseShengQiClass>();
        WhichBOSS = 0;
        for (int a=0;a<7;a++)
        {
            ATK_CanShu[a] = 1;
        }
        // Set last, once every field has its start value.
        ifCanSave = 1;
    }


    private void firstSetGuYong()
    {
        // A new list each call, so repeated calls never duplicate units, unlike the relic list.
        guYongs = new List<BaseSoldierClass>() ;
        guYongs.Add(new soldier_chuJiShiBing_Class());
        guYongs.Add(new soldier_chuZiZhanShi_Class());
        guYongs.Add(new soldier_nvGongShou_Class());
        guYongs.Add(new soldier_nvDaoKe_Class());
        guYongs.Add(new soldier_luZhanShi_Class());
        guYongs.Add(new soldier_houZiZhanShi_Class());
        guYongs.Add(new soldier_jingGuaiZhanShi_Class());
        guYongs.Add(new soldier_jingGuaiHuoShuShi_Class());
        guYongs.Add(new soldier_huangJiaShiWei_Class());
        guYongs.Add(new soldier_renMaSheShou_Class());
        guYongs.Add(new soldier_yanWuZhanShi_Class());
        guYongs.Add(new soldier_huangJiaQiShi_Class());
        guYongs.Add(new soldier_xiaoRenHuoJianShi_Class());
        guYongs.Add(new soldier_xiaoRenBingHunShi_Class());
        guYongs.Add(new soldier_xiaoRenFengZhanShi_Class());
        guYongs.Add(new soldier_xiaoRenMoDaoShi_Class());
        guYongs.Add(new soldier_jiRenZhe_Class());
        guYongs.Add(new soldier_yaTianGou_Class());
        guYongs.Add(new soldier_chiEGui_Class());
        guYongs.Add(new soldier_liuJianKe_Class());
        guYongs.Add(new soldier_tianShiZhanShi_Class());
        guYongs.Add(new soldier_fengShouTianShi_Class());
        guYongs.Add(new soldier_rongYanMoXiang_Class());
        guYongs.Add(new soldier_yeJianKe_Class());
        guYongs.Add(new soldier_chengJieTianShi_Class());
        guYongs.Add(new soldier_daFaShi_Class());
        guYongs.Add(new soldier_chuanShuoJianWei_Class());
        guYongs.Add(new soldier_bingShuangNvHuang_Class());
        guYongs.Add(new soldier_shengTianShi_Class());
        guYongs.Add(new soldier_bingZhiNvEr_Class());
        guYongs.Add(new soldier_baQiDaShe_Class());
        guYongs.Add(new soldier_shiZhiMoShen_Class());
        guYongs.Add(new soldier_yuanGuLongSha_Class());
        guYongs.Add(new soldier_wanZhiEMo_Class());
        guYongs.Add(new soldier_shenJi_Class());
        guYongs.Add(new soldier_lanYouLong_Class());
        guYongs.Add(new soldier_baiLongJv_Class());
        guYongs.Add(new soldier_fuErDaDi_Class());
        guYongs.Add(new soldier_YuanGuHuoNiao_Class());
        guYongs.Add(new soldier_maoShangRen_Class());
        guYongs.Add(new soldier_jieFengMoNv_Class());
        guYongs.Add(new soldier_wuZhiMoShen_Class());

        // Halves each unit's attack and hire costs into upgrade amounts, cast to long, which
        // truncates toward zero: ATK 301 gives 301 * 0.5 = 150.5, stored as AddHowATK 150. Only
        // indices 0–28 here and 32 in the next loop are set this way; the others keep what their
        // constructors set.
        for (int a = 0; a < 29; a++)
        {
            guYongs[a].AddHowATK = (long)(guYongs[a].ATK * 0.5);
            guYongs[a].costGold_AddATK = (long)(guYongs[a].costGold_GuYong* 0.5);
            guYongs[a].costGold_costAttCD = (long)(guYongs[a].costGold_GuYong * 0.5);
            guYongs[a].costZiYuan_AddATK = (long)(guYongs[a].costZiYuan_GuYong * 0.5);
            guYongs[a].costZiYuan_costAttCD = (long)(guYongs[a].costZiYuan_GuYong * 0.5);
        }

        // Runs once, for index 32 only.
        for (int a = 32; a < 33; a++)
        {
            guYongs[a].AddHowATK = (long)(guYongs[a].ATK * 0.5);
            guYongs[a].costGold_AddATK = (long)(guYongs[a].costGold_GuYong * 0.5);
            guYongs[a].costGold_costAttCD = (long)(guYongs[a].costGold_GuYong * 0.5);
            guYongs[a].costZiYuan_AddATK = (long)(guYongs[a].costZiYuan_GuYong * 0.5);
            guYongs[a].costZiYuan_costAttCD = (long)(guYongs[a].costZiYuan_GuYong * 0.5);
        }
    }
    /// <summary>
    /// Adds 17 relics in a fixed order, so a relic's index in ShengQis_All depends on its position
    /// here.
    /// </summary>
    private void firstSetShengQi_All()
    {
        ShengQis_All.Add(new shengQi_GuangZhiShengJian_Class());
        ShengQis_All.Add(new shengQi_MoZhiShengJian_Class());
        ShengQis_All.Add(new shengQi_HuoYanShengJian_Class());
        ShengQis_All.Add(new shengQi_BingShuangShengJian_Class());

        ShengQis_All.Add(new shengQi_FengShouZhiYe_Class());
        ShengQis_All.Add(new shengQi_DaMoFaMao_Class());
        ShengQis_All.Add(new shengQi_HuangJinZhiXin_Class());
        ShengQis_All.Add(new shengQi_HongLongZhiXin_Class());

        ShengQis_All.Add(new shengQi_SheQuZhiZhua_Class());
        ShengQis_All.Add(new shengQi_GangLianQuanTao_Class());
        ShengQis_All.Add(new shengQi_GuangZhiBiShou_Class());
        ShengQis_All.Add(new shengQi_MoZHiBiShou_Class());

        ShengQis_All.Add(new shengQi_YanZhiBiShou_Class());
        ShengQis_All.Add(new shengQi_BingZhiBiShou_Class());
        ShengQis_All.Add(new shengQi_LiLiangJvJian_Class());
        ShengQis_All.Add(new shengQi_HuangJinQuanZhang_Class());

        ShengQis_All.Add(new shengQi_ShengLongXiangLian_Class());
    }
}
