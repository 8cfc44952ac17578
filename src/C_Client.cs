/*
 * Runs the main scene: Awake copies the Inspector references into statics. Start resets C_Date,
 * then after one Timer tick loads the save, and either begins a new round or shows BOSS, HP, time
 * and gold and starts the one-second clock and 30-second autosave. change_Both applies damage by
 * lowering HP, adding gold and updating the ranking, then moves to the next BOSS or ends the game
 * at the last. The static pop-up and text helpers depend on Awake having run.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主场景控制：开局、读档、BOSS、金币、时间、自动存档，以及各处共用的提示/弹窗。
/// Inspector references are copied into statics in Awake so the static helpers reach the UI.
/// </summary>
public class C_Client : MonoBehaviour
{
    //BOSS：顺序同BOSSSprite
    public static string[] BOSSNames = new string[17] { "地狱恶犬", "地狱三头犬", "邪恶小龙师", "邪恶小龙尊", "虚空之虫", "地食龙", "黑暗守卫", "混沌之眼", "腐岩巨人", "狰之刻印", "地陨龙", "红刹龙", "冥王龙", "圣空龙", "星陨龙", "炼狱红刹龙", "地圣龙" };

    public Canvas canvas_main_public;
    public Image img_BOSS_public;
    public Text txt_BOSSName_public;
    public Text txt_HP_public;
    public Text txt_BOSSDam_public;
    public Text txt_Gold_public;
    public GameObject img_Gold_public;//数字图片金币的容器
    public Image img_aNum_perfab_public;
    public Text txt_GameTime_public;
    public Text txt_fly_perfab_public;//飘字
    public Image img_littleNews_perfab_public;//带图小提示：子物体 Text、Image
    public Image img_littleNewsXYC_perfab_public;//带幸运草图标的小提示：子物体 Text
    public Image img_commonNews_perfab_public;//弹窗：子物体 Text、Image、Button_OK
    public GameObject Win_public;//带C_Win的通关面板

    static Canvas canvas_main;
    static Image img_BOSS;
    static Text txt_BOSSName;
    static Text txt_HP;
    static Text txt_BOSSDam;
    static Text txt_Gold;
    static GameObject img_Gold;
    static Image img_aNum_perfab;
    static Text txt_GameTime;
    static Text txt_fly_perfab;
    static Image img_littleNews_perfab;
    static Image img_littleNewsXYC_perfab;
    static Image img_commonNews_perfab;
    static GameObject Win;

    //当前BOSS累计受到的伤害（showDamInBOSS为1时滚动显示）
    static long damBOSS_total = 0;

    /// <summary>
    /// A second C_Client would overwrite these statics with its own references.
    /// </summary>
    void Awake()
    {
        canvas_main = canvas_main_public;
        img_BOSS = img_BOSS_public;
        txt_BOSSName = txt_BOSSName_public;
        txt_HP = txt_HP_public;
        txt_BOSSDam = txt_BOSSDam_public;
        txt_Gold = txt_Gold_public;
        img_Gold = img_Gold_public;
        img_aNum_perfab = img_aNum_perfab_public;
        txt_GameTime = txt_GameTime_public;
        txt_fly_perfab = txt_fly_perfab_public;
        img_littleNews_perfab = img_littleNews_perfab_public;
        img_littleNewsXYC_perfab = img_littleNewsXYC_perfab_public;
        img_commonNews_perfab = img_commonNews_perfab_public;
        Win = Win_public;
    }

    void Start()
    {
        //通关后点了继续：先记下旧的通关次数
        bool reStart = C_Win.isReStartGame;
        // The count is read before C_Date is re-initialised below; a normal start uses 0.
        int tongGuan = reStart ? (int)C_Date.Instance.TongGuanCiShu : 0;

        C_Date.InitInstance();
        C_Date.Instance.firstSet();
        C_Date.Instance.alwayMustFirstSet();
        // The static damage total would otherwise carry over from the previous scene.
        damBOSS_total = 0;

        // 等各面板的Start把引用复制好，再摆兵、读档
        Timer.Wait(0, () =>
        {
            // 小勇者的一行要在读档重雇之前加上：Soldier_imgs 与 Soldiers 下标一一对应
            C_pan_Soldier.addSoldier(C_Date.Instance.Soldiers[0]);
            C_SaveLoad.toLoadGame();

            if (reStart)
            {
                // 带着通关次数开新一轮，同转生
                C_Win.isReStartGame = false;
                C_Date.Instance.TongGuanCiShu = tongGuan;
                // The saved count is written back after the load; the display and timer steps
                // below are skipped for this start.
                C_Book.click_ReStartGameYES();
                return;
            }

            show_BOSS();
            show_HP();
            show_Time();
            change_showGoldTxtOrShowImg(C_Date.Instance.diXiaoHao);
            // Both loops are bound to this C_Date and end themselves once C_Date.Instance is a
            // different object, so a restart leaves no old loop running.
            timeToTimeGameTime(C_Date.Instance);
            timeToTimeAutoSave(C_Date.Instance);

            // 已通关的存档：直接显示结束画面（排行榜已上传过）
            if (C_Date.Instance.isGameEnd == 2)
            {
                // isGameEnd 2 is the value change_Both sets after the last BOSS, so such a save
                // opens straight to the Win panel.
                C_Date.Instance.haveShangChuanPaiHang = 1;
                Win.SetActive(true);
            }
        });
    }

    //游戏时间，每秒+1
    private static void timeToTimeGameTime(C_Date date)
    {
        // Each tick schedules the next, one second apart. The chain ends for good once the game
        // has ended or C_Date.Instance has been replaced.
        Timer.Wait(1, () =>
        {
            if (date != C_Date.Instance || date.isGameEnd != 0)
                return;
            date.GameTime++;
            show_Time();
            timeToTimeGameTime(date);
        });
    }

    //每30秒自动存档
    private static void timeToTimeAutoSave(C_Date date)
    {
        // Unlike the clock, this loop keeps going after the game ends; ifCanAutoSave only decides
        // whether this round saves.
        Timer.Wait(30, () =>
        {
            if (date != C_Date.Instance)
                return;
            if (date.ifCanAutoSave)
                C_SaveLoad.toSaveGame();
            timeToTimeAutoSave(date);
        });
    }

    /// <summary>
    /// BOSS i 的血量：1000000 * 6^i，最后一个为 9000000000000000000
    /// </summary>
    public static long BOSS_HP(int i)
    {
        // With 17 names, index 16 and above get the cap. For example, i=3 gives 1000000*6*6*6 =
        // 216,000,000. The largest looped case, i=15, is about 4.7e17, still within long. A
        // negative i runs no loop and gives 1000000.
        if (i >= BOSSNames.Length - 1)
            return 9000000000000000000;
        long hp = 1000000;
        for (int a = 0; a < i; a++)
            hp *= 6;
        return hp;
    }

    #region 显示
    private static void show_BOSS()
    {
        string name = BOSSNames[C_Date.Instance.WhichBOSS];
        img_BOSS.overrideSprite = BOSSSprite.whatBOSSSpriteUWant(name);
        txt_BOSSName.text = LanguageUtils.GetTranslation(name);
        txt_BOSSDam.text = "";
    }

    private static void show_HP()
    {
        // N0 adds group separators, so 1296000000 shows as 1,296,000,000 where the culture groups
        // with commas.
        txt_HP.text = string.Format("{0:N0}", (long)C_Date.Instance.HP);
    }

    private static void show_Time()
    {
        int t = C_Date.Instance.GameTime;
        // For example, 3725 seconds gives 01:02:05. Hours are not wrapped, so 360000 seconds shows
        // 100:00:00.
        txt_GameTime.text = string.Format("{0:00}:{1:00}:{2:00}", t / 3600, t / 60 % 60, t % 60);
    }

    private static void show_Gold()
    {
        long gold = C_Date.Instance.Gold;
        if (C_Date.Instance.diXiaoHao == 1)
        {
            txt_Gold.text = string.Format("{0:N0}", gold);
            return;
        }
        // 每位数字一张图，子物体不够就补，多的隐藏
        string s = gold.ToString();
        Transform tf = img_Gold.transform;
        for (int i = tf.childCount; i < s.Length; i++)
        {
            Image aNum = Instantiate(img_aNum_perfab, tf);
            aNum.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
            aNum.GetComponent<RectTransform>().anchoredPosition = new Vector2(i * 30, 0);
        }
        for (int i = 0; i < tf.childCount; i++)
        {
            GameObject aNum = tf.GetChild(i).gameObject;
            aNum.SetActive(i < s.Length);
            if (i < s.Length)
                aNum.GetComponent<Image>().overrideSprite = NumSprite.NumSprites[s[i] - '0'];
        }
    }

    /// <summary>
    /// 1：金币用文字显示（低消耗），0：用数字图片显示
    /// </summary>
    public static void change_showGoldTxtOrShowImg(int x)
    {
        // Only one display is active at a time, and show_Gold then fills in the chosen one.
        txt_Gold.gameObject.SetActive(x == 1);
        img_Gold.SetActive(x != 1);
        show_Gold();
    }

    /// <summary>
    /// 飘字：在 parent 上从 pos 往上飘，1秒后回池
    /// </summary>
    private static void show_flyTxt(Transform parent, string text, Vector2 pos)
    {
        // The text is taken from SimplePool and returned after the one-second move. Parent, scale
        // and position are therefore set again on every spawn.
        Text a_txt = SimplePool.Spawn(txt_fly_perfab.gameObject).GetComponent<Text>();
        a_txt.text = text;
        a_txt.transform.SetParent(parent);
        RectTransform rt = a_txt.GetComponent<RectTransform>();
        rt.localScale = new Vector2(1, 1);
        rt.anchoredPosition = pos;
        rt.DOLocalMove(new Vector3(pos.x, pos.y + 60, 0), 1f).OnComplete(() =>
        {
            SimplePool.Despawn(a_txt.gameObject);
        });
    }

    /// <summary>
    /// 士兵 whox 那一行上的飘字（普攻用）
    /// </summary>
    public static void show_SoldierTxt(int whox, string text)
    {
        // An index outside Soldier_imgs shows nothing.
        if (whox < 0 || whox >= C_Date.Instance.Soldier_imgs.Count)
            return;
        show_flyTxt(C_Date.Instance.Soldier_imgs[whox].transform, text, new Vector2(230, -20));
    }

    /// <summary>
    /// 技能飘字，只在设置了显示技能时
    /// </summary>
    public static void show_SkillTxt(int whox, string text)
    {
        // Shown only when showSkill is 1, at offset (60, 20) rather than the (230, -20) used for
        // attack text.
        if (C_Date.Instance.showSkill != 1 || whox < 0 || whox >= C_Date.Instance.Soldier_imgs.Count)
            return;
        show_flyTxt(C_Date.Instance.Soldier_imgs[whox].transform, LanguageUtils.GetTranslation(text), new Vector2(60, 20));
    }
    #endregion

    #region 提示与弹窗
    public static void show_littleNews(string fmt, params object[] args)
    {
        // No translation or formatting happens here; both go unchanged to UIManager.ShowTips.
        Singleton<UIManager>.Instance.ShowTips(fmt, args);
    }

    public static void show_littleNews_XYC(string fmt, params object[] args)
    {
        newsTips(img_littleNewsXYC_perfab, LanguageUtils.GetTranslation(fmt, args), null);
    }

    public static void show_haveImglittleNews(string text, Sprite img)
    {
        newsTips(img_littleNews_perfab, text, img);
    }

    public static void show_ImageAndBtnOK_commonNews(string text, Sprite img)
    {
        // Every call makes a new pop-up drawn on top through SetAsLastSibling, and its OK button
        // destroys only that copy.
        Image a_news = Instantiate(img_commonNews_perfab, canvas_main.transform);
        a_news.transform.Find("Text").GetComponent<Text>().text = text;
        // 没给图就用弹窗自带的图
        if (img != null)
            a_news.transform.Find("Image").GetComponent<Image>().overrideSprite = img;
        a_news.transform.Find("Button_OK").GetComponent<Button>().onClick.AddListener(() =>
        {
            Destroy(a_news.gameObject);
        });
        a_news.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
        a_news.transform.SetAsLastSibling();
        Debug.Log(text);
    }

    public static void show_XYC_commonNews(string fmt, string soldierName, params object[] args)
    {
        show_ImageAndBtnOK_commonNews(LanguageUtils.GetTranslation(fmt, args), SoldierSprite.whatSoldierSpriteUWant(soldierName));
    }

    public static void show_buyXYC(int n)
    {
        C_pan_XingYunCao.close_BuyXYC();
        // The count is wrapped in a yellow color tag before it fills the {0} of the translated
        // text.
        show_ImageAndBtnOK_commonNews(LanguageUtils.GetTranslation("成功购买了 {0} 幸运草！", "<color=#ffff00>" + n + "</color>"), null);
    }

    //天赐宝箱：开出一件圣器
    public static void show_TianCiBaoXiang()
    {
        C_ShengQi.getAShengQi();
    }

    //小提示：往上飘，2秒后消失
    private static void newsTips(Image perfab, string text, Sprite img)
    {
        // The tip rises 150 units over 2 seconds and is destroyed at the same 2 seconds. The
        // prefab needs a child Text, and a child Image whenever img is given.
        Image a_news = Instantiate(perfab, canvas_main.transform);
        a_news.transform.Find("Text").GetComponent<Text>().text = text;
        if (img != null)
            a_news.transform.Find("Image").GetComponent<Image>().overrideSprite = img;
        RectTransform rt = a_news.GetComponent<RectTransform>();
        rt.localScale = new Vector2(1, 1);
        rt.anchoredPosition = new Vector2(0, 0);
        rt.DOLocalMove(new Vector3(0, 150, 0), 2f);
        Destroy(a_news.gameObject, 2f);
        Debug.Log(text);
    }

    /// <summary>
    /// This and the next three handlers all just hide the object they are given.
    /// </summary>
    public static void click_closeParentGB(GameObject xGB)
    {
        xGB.SetActive(false);
    }

    public static void click_liXianOk(GameObject xGB)
    {
        xGB.SetActive(false);
    }

    public static void click_shuoMingOk(GameObject xGB)
    {
        xGB.SetActive(false);
    }

    public static void click_JinHuaShuoMingOk(GameObject xGB)
    {
        xGB.SetActive(false);
    }
    #endregion

    #region 金币与伤害
    /// <summary>
    /// 加金币：n * Gold_CanShu，上限 9e18
    /// </summary>
    public static void add_Gold(long n)
    {
        // The product is worked out in double, so a large multiplier cannot overflow long. For
        // example, n=100 with Gold_CanShu 1.5 adds 150. A sum reaching 9e18 sets Gold to exactly
        // 9e18.
        double add = (double)n * C_Date.Instance.Gold_CanShu;
        if (add + C_Date.Instance.Gold >= 9000000000000000000 || add < 0)
            C_Date.Instance.Gold = 9000000000000000000;
        else
            C_Date.Instance.Gold += (long)add;
        show_Gold();
    }

    public static void cost_Gold(long n)
    {
        // Gold drops by n as given, with no clamp, and the display refreshes.
        C_Date.Instance.Gold -= n;
        show_Gold();
    }

    /// <summary>
    /// BOSS掉血，玩家得同等金币；where 为出手士兵在 Soldiers 中的下标（-1：不是士兵）
    /// </summary>
    public static void change_Both(long damage, int where = -1)
    {
        C_Date date = C_Date.Instance;
        // Once the game has ended, a hit changes nothing: no HP, gold, ranking or display.
        if (date.isGameEnd != 0)
            return;
        date.HP -= damage;
        add_Gold(damage);

        //伤害排行：One 存不足10亿的部分，满10亿进位到 Two
        if (where >= 0 && where < date.DamPaiHang_One.Count)
        {
            // Example: One at 999,999,900 plus 250 damage gives 1,000,000,150, so Two grows by 1
            // and One keeps 150. A where of -1 or any index outside One skips this.
            long one = date.DamPaiHang_One[where] + damage;
            date.DamPaiHang_Two[where] += one / 1000000000;
            date.DamPaiHang_One[where] = one % 1000000000;
        }

        damBOSS_total += damage;
        // A total that wraps negative after overflow is held at 9e18.
        if (damBOSS_total < 0)
            damBOSS_total = 9000000000000000000;
        // With showDamInBOSS at 1 the running total replaces the text. Otherwise each hit floats
        // up over the BOSS image from a random x between -120 and 120.
        if (date.showDamInBOSS == 1)
            txt_BOSSDam.text = string.Format("{0:N0}", damBOSS_total);
        else
            show_flyTxt(img_BOSS.transform, damage.ToString(), new Vector2(UnityEngine.Random.Range(-120, 121), 0));

        if (date.HP <= 0)
        {
            int dead = date.WhichBOSS;
            // Beating BOSS 13 also adds one to TongGuanCiShu_new.
            if (dead == 13)
                date.TongGuanCiShu_new++;
            // Index 16, the last of the 17 names, ends the game: HP set to 0, isGameEnd 2, isWin,
            // a save, and the Win panel. HP display after that is skipped by the early return
            // except for the call just before it.
            if (dead >= BOSSNames.Length - 1)
            {
                //最后一个BOSS：通关
                date.HP = 0;
                date.isGameEnd = 2;
                date.isWin = true;
                show_HP();
                C_SaveLoad.toSaveGame();
                Win.SetActive(true);
                return;
            }
            date.WhichBOSS = dead + 1;
            // Any overkill below zero is dropped; the next BOSS starts at its full BOSS_HP. Each
            // defeat also adds one howJinHuaMingEr and clears the damage total.
            date.HP = BOSS_HP(dead + 1);
            date.howJinHuaMingEr++;
            damBOSS_total = 0;
            show_BOSS();
            show_littleNews("打倒了 {0} ！获得1个进化名额！", "<color=#ffff00>" + LanguageUtils.GetTranslation(BOSSNames[dead]) + "</color>");
        }
        show_HP();
    }

    //点击BOSS
    public void click_BOSS()
    {
        // Passes no where, so the default -1 applies: the click gives gold but credits no
        // soldier's ranking.
        change_Both(C_Date.Instance.ATK_u);
    }
    #endregion
}
