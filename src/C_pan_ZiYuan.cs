/*
 * Runs a panel for six resources and six building types, whose counts live in C_Date.Instance.
 * Repeating timers produce resources, and the panel shows each building's cost and buys buildings.
 * Start copies inspector references into static fields and records this panel, so the static entry
 * points work only after it has run. Production flows from a timer to ProduceZiYuan, which scales
 * the amount, credits it through changeZiYuan, floats a "+n" label and triggers the skill check.
 * Selecting a building sets the static theSelect, which Update uses to redraw its cost each frame
 * until the top-bar handler clears it.
 */
using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

public class C_pan_ZiYuan : MonoBehaviour
{
    [SerializeField]
    public Image pan_ziYuanMain;

    [SerializeField]
    public Text[] txt_ziYuans_public;
    [SerializeField]
    public Text[] txt_buildings_public;
    [SerializeField]
    public Text[] txt_ziYuans_inGuYong_public;
    [SerializeField]
    public Text txt_ProduceCD_public;

    /// <summary>
    /// Static mirrors of the inspector arrays, filled by firstSet, let static methods such as
    /// changeZiYuan update the UI. Each holds six slots, one per resource or building index 0–5.
    /// </summary>
    private static Text[] txt_ziYuans = new Text[6];
    private static Text[] txt_buildings = new Text[6];
    private static Text[] txt_ziYuans_inGuYong = new Text[6];
    private static Text txt_ProduceCD;
    /// <summary>
    /// The instance that toProduceZiYuan forwards to. firstSet sets it, so with several panels the
    /// last one to start wins.
    /// </summary>
    private static C_pan_ZiYuan theZiYuanPan;

    [SerializeField]
    public Image img_sold_public;
    private static Image img_sold;
    [SerializeField]
    public Image img_NoSold_public;
    private static Image img_NoSold;

    [SerializeField]
    public Text[] txt_solds = new Text[4];


    [SerializeField]
    public Image img_ziYuan;

    [SerializeField]
    public Text txt_ziYuan_perfab;

    [SerializeField]
    public Text txt_buildHow;
    /// <summary>
    /// The number of buildings bought per click_ToBuild; click_changeBuildHow cycles it through 1,
    /// 10 and 100.
    /// </summary>
    private int buildHow = 1;

    /// <summary>
    /// The building index whose cost view is shown, or -1 for none. It is static so that
    /// click_TopBtn_HaveToDo_ziYuan can clear it.
    /// </summary>
    private static int theSelect = -1;


    // Start is called before the first frame update
    void Start()
    {
        // firstSet must run first, because the next lines use the static image fields it fills.
        firstSet();
        img_sold.gameObject.SetActive(false);
        img_NoSold.gameObject.SetActive(true);
        theSelect = -1;

        goShow();
    }


    private void firstSet()
    {
        // Each inspector array needs at least six entries, or this loop throws.
        for (int i = 0; i < 6; i++)
        {
            txt_ziYuans[i] = txt_ziYuans_public[i];
            txt_buildings[i] = txt_buildings_public[i];
            txt_ziYuans_inGuYong[i] = txt_ziYuans_inGuYong_public[i];
        }
        img_sold = img_sold_public;
        img_NoSold = img_NoSold_public;
        txt_ProduceCD = txt_ProduceCD_public;
        theZiYuanPan = this;
    }

    // Update is called once per frame
    void Update()
    {
        // While a building is selected, its cost is redrawn every frame, so the red or black
        // affordability colours follow changes in gold and resources.
        if (theSelect != -1)
        {
            show_ToBuild_need(theSelect);
        }
    }




    /// <summary>
    /// 资源板打开时的前置显示动作
    /// </summary>
    public void goShow()
    {
        // After a 0.2-second delay, the current numbers are drawn and one production loop starts
        // per building type. Each loop reschedules itself unconditionally, so every call to goShow
        // adds another six.
        Timer.Wait(0.2f, () =>
        {
            showZiYuan_all();


            show_building_num_all();


            timeTotimeAddZiYuan_zero();
            timeTotimeAddZiYuan_one();
            timeTotimeAddZiYuan_two();
            timeTotimeAddZiYuan_three();
            timeTotimeAddZiYuan_four();
            timeTotimeAddZiYuan_five();
        });
    }

    /// <summary>
    /// 全显示资源
    /// </summary>
    private void showZiYuan_all()
    {
        for (int i = 0; i < 6; i++)
        {
            showZiYuan(i);
        }
    }


    /// <summary>
    /// 显示某资源
    /// </summary>
    /// <param name="x">显示哪个</param>
    private static void showZiYuan(int x)
    {
        // The same count is written to both text arrays.
        txt_ziYuans[x].text = C_Date.Instance.ZiYuans[x].ToString();
        txt_ziYuans_inGuYong[x].text = C_Date.Instance.ZiYuans[x].ToString();
    }


    /// <summary>
    /// 改变资源，并刷新显示
    /// </summary>
    /// <param name="whichZiYuan">改变哪个种类的资源</param>
    /// <param name="how">增加量</param>
    public static void changeZiYuan(int whichZiYuan, long how)
    {
        // Only positive amounts are clamped. Zero or negative amounts take the else branch and are
        // added as they are, so a balance can go below zero.
        if (how > 0)
        {
            // The amount is added only when the sum stays strictly between 0 and the 9e18 cap. A
            // sum past long.MaxValue wraps negative in unchecked arithmetic and fails the > 0
            // test, so it lands on the cap like any other out-of-range result.
            if (C_Date.Instance.ZiYuans[whichZiYuan] + how < 9000000000000000000l && C_Date.Instance.ZiYuans[whichZiYuan] + how > 0)
            {
                C_Date.Instance.ZiYuans[whichZiYuan] += how;
            }
            else
            {
                C_Date.Instance.ZiYuans[whichZiYuan] = 9000000000000000000l;
            }
        }
        else
        {
            //扣除东西的，不要求溢出

            C_Date.Instance.ZiYuans[whichZiYuan] += how;
        }

        showZiYuan(whichZiYuan);  //刷新显示，不更新数据
    }


    /// <summary>
    /// 产出资源，资源爆增、任务发力set
    /// </summary>
    /// <param name="whichZiYuan"></param>
    /// <param name="how"></param>
    private void ProduceZiYuan(int whichZiYuan, long how)
    {
        // The amount is scaled by the global multiplier and truncated; for example, a multiplier
        // of 1.5 turns 163 into 244. The scaled figure is what gets credited, shown in the
        // floating label and passed to the skill check.
        how = (long)(how * C_Date.Instance.ZiYuan_CanShu);

        changeZiYuan(whichZiYuan, how);//正式上账

        show_addZiYuan_flyPerfab(whichZiYuan, how);//搞特效啦

        C_SpellSkill.toCheckSkill_ZiYuanProduct_common(whichZiYuan, how);
    }

    /// <summary>
    /// 产资源，对外接口
    /// </summary>
    /// <param name="whichZiYuan"></param>
    /// <param name="how"></param>
    public static void toProduceZiYuan(int whichZiYuan, long how)
    {
        // The panel that ran firstSet: ProduceZiYuan reaches show_addZiYuan_flyPerfab, which reads
        // its txt_ziYuan_perfab and pan_ziYuanMain.
        C_pan_ZiYuan Cpzy = theZiYuanPan;
        Cpzy.ProduceZiYuan(whichZiYuan, how);
    }


    /// <summary>
    /// 显示所有建筑物数量
    /// </summary>
    private void show_building_num_all()
    {
        for (int i = 0; i < 6; i++)
        {
            show_building_num(i);
        }
    }

    /// <summary>
    /// 显示某建筑物数量
    /// </summary>
    /// <param name="x"></param>
    private static void show_building_num(int x)
    {
        txt_buildings[x].text = C_Date.Instance.Buildings[x].ToString();
    }


    /// <summary>
    /// 加载一次面包坊增产逻辑
    /// </summary>
    private void timeTotimeAddZiYuan_zero()
    {
        // ProduceCD[0] is read each time a wait is scheduled, so a changed interval applies from
        // the next cycle. A tick with no buildings produces nothing but still reschedules.
        Timer.Wait(C_Date.Instance.ProduceCD[0], () =>
        {
            if (C_Date.Instance.Buildings[0] > 0)
            {
                // Output grows by 18% of the count for each full 50 buildings. If the count is an
                // integer, 120 / 50 truncates to 2, so 120 * (1 + 0.36) = 163.2, which is cast to
                // 163.
                int zengchanHow = (int)(C_Date.Instance.Buildings[0] * (1 + C_Date.Instance.Buildings[0] / 50 * 0.18));
                ProduceZiYuan(0, zengchanHow);
            }

            //再次循环该计时器
            timeTotimeAddZiYuan_zero();
        });
    }
    /// <summary>
    /// 加载一次钢铁厂增产逻辑
    /// </summary>
    private void timeTotimeAddZiYuan_one()
    {
        Timer.Wait(C_Date.Instance.ProduceCD[1], () =>
        {
            if (C_Date.Instance.Buildings[1] > 0)
            {
                int zengchanHow = (int)(C_Date.Instance.Buildings[1] * (1 + C_Date.Instance.Buildings[1] / 50 * 0.18));
                ProduceZiYuan(1, zengchanHow);
            }

            //再次循环该计时器
            timeTotimeAddZiYuan_one();
        });
    }
    /// <summary>
    /// 加载一次冰霜之屋增产逻辑
    /// </summary>
    private void timeTotimeAddZiYuan_two()
    {
        Timer.Wait(C_Date.Instance.ProduceCD[2], () =>
        {
            if (C_Date.Instance.Buildings[2] > 0)
            {
                // Indices 2 and 3 use a step of 0.018 per 50 buildings, a tenth of the others.
                // With an integer count of 120 this gives 120 * 1.036 = 124.32, which is cast to
                // 124.
                int zengchanHow = (int)(C_Date.Instance.Buildings[2] * (1 + C_Date.Instance.Buildings[2] / 50 * 0.018));
                ProduceZiYuan(2, zengchanHow);
            }

            //再次循环该计时器
            timeTotimeAddZiYuan_two();
        });
    }
    /// <summary>
    /// 加载一次烈焰之房
    /// </summary>
    private void timeTotimeAddZiYuan_three()
    {
        Timer.Wait(C_Date.Instance.ProduceCD[3], () =>
        {
            if (C_Date.Instance.Buildings[3] > 0)
            {
                // The same 0.018 step as index 2.
                int zengchanHow = (int)(C_Date.Instance.Buildings[3] * (1 + C_Date.Instance.Buildings[3] / 50 * 0.018));
                ProduceZiYuan(3, zengchanHow);
            }

            //再次循环该计时器
            timeTotimeAddZiYuan_three();
        });
    }
    /// <summary>
    /// 加载一次魔能之居
    /// </summary>
    private void timeTotimeAddZiYuan_four()
    {
        Timer.Wait(C_Date.Instance.ProduceCD[4], () =>
        {
            if (C_Date.Instance.Buildings[4] > 0)
            {
                int zengchanHow = (int)(C_Date.Instance.Buildings[4] * (1 + C_Date.Instance.Buildings[4] / 50 * 0.18));
                ProduceZiYuan(4, zengchanHow);
            }

            //再次循环该计时器
            timeTotimeAddZiYuan_four();
        });
    }
    /// <summary>
    /// 加载一次圣所
    /// </summary>
    private void timeTotimeAddZiYuan_five()
    {
        Timer.Wait(C_Date.Instance.ProduceCD[5], () =>
        {
            if (C_Date.Instance.Buildings[5] > 0)
            {
                int zengchanHow = (int)(C_Date.Instance.Buildings[5] * (1 + C_Date.Instance.Buildings[5] / 50 * 0.18));
                ProduceZiYuan(5, zengchanHow);
            }

            //再次循环该计时器
            timeTotimeAddZiYuan_five();
        });
    }


    /// <summary>
    /// 资源增加时的特效
    /// </summary>
    /// <param name="wherex"></param>
    private void show_addZiYuan_flyPerfab(int wherex, long how)
    {
        Text a_txt;

        //生成实体，并获取真体部分
        a_txt = SimplePool.Spawn(txt_ziYuan_perfab.gameObject).GetComponent<Text>();

        // A pooled label may come back from an earlier use, so its text, parent, scale and
        // position are all set again here.
        a_txt.text = "+" + how.ToString();
        // SetParent keeps the world transform by default, which can change the local scale under
        // the panel, so the scale is reset to 1 right after.
        a_txt.transform.SetParent(pan_ziYuanMain.transform);
        RectTransform thistext = a_txt.GetComponent<RectTransform>();
        thistext.localScale = new Vector2(1, 1);
        // The labels sit on a three-column grid. Column wherex % 3 gives x = -180, 20 or 220, and
        // row wherex / 3 gives y = 90 or -63; for example, wherex 4 starts at (20, -63).
        thistext.anchoredPosition = new Vector2(wherex % 3 * 200 - 180, 90 - wherex / 3 * 153);

        // The label rises 70 units from its start over 2 seconds before the despawn callback runs.
        thistext.DOLocalMove(new Vector3(wherex % 3 * 200 - 180, 90 - wherex / 3 * 153 + 70, 0), 2f).OnComplete(() =>
        {
            //处理特效结束动作（spawn的不需要Destroy了，但应该归池）
            SimplePool.Despawn(a_txt.gameObject);
        });
        // The prefab must have a child named img_ziYuan. It gets the resource's icon and sits left
        // of the text, moving 5.5 units further left per character: "+163" has 4 characters, so x
        // = -22 - 25 = -47.
        a_txt.transform.Find("img_ziYuan").GetComponent<Image>().overrideSprite = ZiYuanSprite.ZiYuanSprites[wherex];
        a_txt.transform.Find("img_ziYuan").GetComponent<RectTransform>().anchoredPosition =
          new Vector2(a_txt.text.Length * -5.5f - 25.0f, 0f);
    }



    /// <summary>
    /// 点了建筑按钮
    /// </summary>
    /// <param name="x"></param>
    public void click_btn_building(int x)
    {
        // Storing the index makes Update keep this cost view live.
        theSelect = x;
        show_ToBuild_need(x);


        //新手引导流程
        switch (x)
        {
            // The tutorial stage advances only when buttons 2, 5 and 0 are pressed in that order
            // (0 → 1 → 2 → 3). Pressing any of these three out of turn, including 2 after stage 0,
            // resets the stage to 0. Other buttons leave it alone.
            case 2:
                {
                    if (C_Date.Instance.XYCsc_jieDuan == 0)
                    {
                        C_Date.Instance.XYCsc_jieDuan += 1;
                    }
                    else
                    {
                        C_Date.Instance.XYCsc_jieDuan = 0;
                    }
                }
                break;
            case 5:
                {
                    if (C_Date.Instance.XYCsc_jieDuan == 1)
                    {
                        C_Date.Instance.XYCsc_jieDuan += 1;
                    }
                    else
                    {
                        C_Date.Instance.XYCsc_jieDuan = 0;
                    }
                }
                break;
            case 0:
                {
                    if (C_Date.Instance.XYCsc_jieDuan == 2)
                    {
                        C_Date.Instance.XYCsc_jieDuan += 1;
                    }
                    else
                    {
                        C_Date.Instance.XYCsc_jieDuan = 0;
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 建造建筑要啥东西
    /// </summary>
    /// <param name="x"></param>
    private void show_ToBuild_need(int x)
    {
        // Swaps the idle view for the cost view.
        img_sold.gameObject.SetActive(true);
        img_NoSold.gameObject.SetActive(false);

        txt_solds[0].text = LanguageUtils.GetTranslation(returnTheBuildingName(x)) + " " + LanguageUtils.GetTranslation("建造所需：");
        // The custom "0,0" format adds the current culture's group separators and shows at least
        // two digits, so 1234500 becomes "1,234,500" and 5 becomes "05".
        txt_solds[1].text = string.Format("{0:0,0}", C_Date.Instance.Buildings_price_gold[x]); ;

        // Affordability is judged for one building at the current price, whatever buildHow is set
        // to.
        if (C_Date.Instance.Gold < C_Date.Instance.Buildings_price_gold[x])
        {
            txt_solds[1].GetComponent<Text>().color = Color.red;
        }
        else
        {
            txt_solds[1].GetComponent<Text>().color = Color.black;
        }


        // A resource index of 6 or more marks a building that costs gold only, and its resource
        // row and icon are hidden.
        if (C_Date.Instance.Buildings_name_ziYuan[x] < 6)
        {
            txt_solds[2].text = LanguageUtils.GetTranslation(returnTheZiYuanName(C_Date.Instance.Buildings_name_ziYuan[x]));
            txt_solds[3].text = string.Format("{0:0,0}", C_Date.Instance.Buildings_price_ziYuan[x]); ;

            if (C_Date.Instance.ZiYuans[C_Date.Instance.Buildings_name_ziYuan[x]] < C_Date.Instance.Buildings_price_ziYuan[x])
            {
                txt_solds[3].GetComponent<Text>().color = Color.red;
            }
            else
            {
                txt_solds[3].GetComponent<Text>().color = Color.black;
            }



            img_ziYuan.GetComponent<Image>().overrideSprite = ZiYuanSprite.ZiYuanSprites[C_Date.Instance.Buildings_name_ziYuan[x]];
            img_ziYuan.gameObject.SetActive(true);
            txt_solds[2].gameObject.SetActive(true);
            txt_solds[3].gameObject.SetActive(true);
        }
        else
        {
            img_ziYuan.gameObject.SetActive(false);
            txt_solds[2].gameObject.SetActive(false);
            txt_solds[3].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 返回建筑物名字
    /// </summary>
    /// <param name="x"></param>
    /// <returns></returns>
    private string returnTheBuildingName(int x)
    {
        // Maps a building index to the untranslated name key that show_ToBuild_need passes to
        // LanguageUtils.GetTranslation.
        string returnTheName = "";

        switch (x)
        {
            case 0:
                returnTheName = "面包坊";
                break;
            case 1:
                returnTheName = "钢铁厂";
                break;
            case 2:
                returnTheName = "冰霜之屋";
                break;
            case 3:
                returnTheName = "烈焰之房";
                break;
            case 4:
                returnTheName = "魔能之居";
                break;
            case 5:
                returnTheName = "圣所";
                break;
            default:
                break;
        }

        return returnTheName;
    }
    /// <summary>
    /// 返回资源名字
    /// </summary>
    /// <param name="x"></param>
    /// <returns></returns>
    private string returnTheZiYuanName(int x)
    {
        // Maps a resource index to its untranslated name key; the indices match ZiYuans and
        // ZiYuanSprites.
        string returnTheName = "";

        switch (x)
        {
            case 0:
                returnTheName = "面包";
                break;
            case 1:
                returnTheName = "钢铁";
                break;
            case 2:
                returnTheName = "冰霜";
                break;
            case 3:
                returnTheName = "烈焰";
                break;
            case 4:
                returnTheName = "魔能";
                break;
            case 5:
                returnTheName = "神圣";
                break;
            default:
                break;
        }

        return returnTheName;
    }

    /// <summary>
    /// 建造啦
    /// </summary>
    public void click_ToBuild()
    {
        //钱够不够
        bool gouLe = true;
        string notHaveEnough = "";
        // Buys up to buildHow buildings one at a time, and each pass re-reads the prices that
        // BuildABuild has just raised. The first shortfall shows a message and stops the loop,
        // leaving earlier purchases in place. theSelect must be a building index, not -1.
        for (int i = 0; i < buildHow; i++)
        {
            // Both costs are checked before anything is spent, so a failing pass takes nothing.
            // The message names each missing item, with gold first.
            if (C_Date.Instance.Gold < C_Date.Instance.Buildings_price_gold[theSelect])
            {
                gouLe = false;
                notHaveEnough = notHaveEnough + LanguageUtils.GetTranslation("金币") + " ";
            }
            if (C_Date.Instance.Buildings_name_ziYuan[theSelect] < 6)
            {
                if (C_Date.Instance.ZiYuans[C_Date.Instance.Buildings_name_ziYuan[theSelect]] < C_Date.Instance.Buildings_price_ziYuan[theSelect])
                {
                    gouLe = false;
                    notHaveEnough = notHaveEnough + LanguageUtils.GetTranslation(returnTheZiYuanName(C_Date.Instance.Buildings_name_ziYuan[theSelect]));
                }
            }

            if (gouLe)
            {
                //扣除资源
                C_Client.cost_Gold(C_Date.Instance.Buildings_price_gold[theSelect]);
                // The resource is deducted directly rather than through changeZiYuan, with no
                // clamp; showZiYuan_all then redraws every count.
                if (C_Date.Instance.Buildings_name_ziYuan[theSelect] < 6)
                {
                    C_Date.Instance.ZiYuans[C_Date.Instance.Buildings_name_ziYuan[theSelect]] -= C_Date.Instance.Buildings_price_ziYuan[theSelect];
                }
                showZiYuan_all();

                //创造出来，数量加一即可
                BuildABuild(theSelect);
            }
            else
            {
                notHaveEnough = notHaveEnough + LanguageUtils.GetTranslation("不足。");
                C_Client.show_littleNews(notHaveEnough);
                break;
            }
        }
    }

    /// <summary>
    /// 依次执行建造行为
    /// </summary>
    /// <param name="x"></param>
    public static void toBuild(int x)
    {
        // Adds one building of type x and raises its prices, with no cost check or payment.
        BuildABuild(x);
    }
    /// <summary>
    /// 开始建造
    /// </summary>
    /// <param name="x"></param>
    private static void BuildABuild(int x)
    {
        // The count goes up first, so the price increases below use the new count n.
        C_Date.Instance.Buildings[x]++;
        show_building_num(x);

        // The next gold price is price + (long)(price * 0.025) + n * n * 25. It is kept only if
        // strictly between 0 and 9e18, and otherwise set to the cap. For example, a price of 1000
        // with n = 2 becomes 1000 + 25 + 100 = 1125.
        if (C_Date.Instance.Buildings_price_gold[x] + (long)(C_Date.Instance.Buildings_price_gold[x] * 0.025) + C_Date.Instance.Buildings[x]
            * C_Date.Instance.Buildings[x] * 25 < 9000000000000000000l
            && C_Date.Instance.Buildings_price_gold[x] + (long)(C_Date.Instance.Buildings_price_gold[x] * 0.025) + C_Date.Instance.Buildings[x]
            * C_Date.Instance.Buildings[x] * 25 > 0)
        {
            C_Date.Instance.Buildings_price_gold[x] += (long)(C_Date.Instance.Buildings_price_gold[x] * 0.025)
                + C_Date.Instance.Buildings[x] * C_Date.Instance.Buildings[x] * 25;
        }
        else
        {
            C_Date.Instance.Buildings_price_gold[x] = 9000000000000000000l;
        }

        if (C_Date.Instance.Buildings_name_ziYuan[x] < 6)
        {
            // The resource price grows by 1% plus n, truncated together. A price of 200 with n = 2
            // adds (long)(2 + 2) = 4, giving 204. Here a sum of exactly 0 passes, unlike the gold
            // check's > 0.
            if (C_Date.Instance.Buildings_price_ziYuan[x] + (long)(C_Date.Instance.Buildings_price_ziYuan[x] * 0.01 + C_Date.Instance.Buildings[x])
                < 9000000000000000000l
                && C_Date.Instance.Buildings_price_ziYuan[x] + (long)(C_Date.Instance.Buildings_price_ziYuan[x] * 0.01 + C_Date.Instance.Buildings[x])
                >= 0)
            {
                C_Date.Instance.Buildings_price_ziYuan[x] += (long)(C_Date.Instance.Buildings_price_ziYuan[x] * 0.01
                    + C_Date.Instance.Buildings[x]);
            }
            else
            {
                C_Date.Instance.Buildings_price_ziYuan[x] = 9000000000000000000l;
            }
        }
    }


    /// <summary>
    /// 顶栏ziYuan
    /// </summary>
    public static void click_TopBtn_HaveToDo_ziYuan()
    {
        // This static method relies on firstSet having stored the images and text. It hides the
        // cost view, fills the idle view with each building's production interval and clears
        // theSelect so that Update stops redrawing.
        img_sold.gameObject.SetActive(false);


        // Three translated lines, each holding two intervals, are joined by newlines in building
        // order 0–5.
        string produceCD = LanguageUtils.GetTranslation("面包坊生产间隔：{0}秒|钢铁厂生产间隔：{1}秒",
            C_Date.Instance.ProduceCD[0], C_Date.Instance.ProduceCD[1]);
        produceCD = produceCD + "\n";
        produceCD = produceCD + LanguageUtils.GetTranslation("冰霜之屋生产间隔：{0}秒|烈焰之房生产间隔：{1}秒",
            C_Date.Instance.ProduceCD[2], C_Date.Instance.ProduceCD[3]);
        produceCD = produceCD + "\n";
        produceCD = produceCD + LanguageUtils.GetTranslation("魔能之居生产间隔：{0}秒|圣所生产间隔：{1}秒",
            C_Date.Instance.ProduceCD[4], C_Date.Instance.ProduceCD[5]);
        txt_ProduceCD.text = produceCD;
        img_NoSold.gameObject.SetActive(true);
        theSelect = -1;

    }


    /// <summary>
    /// 建造几个
    /// </summary>
    public void click_changeBuildHow()
    {
        // Cycles 1 → 10 → 100 → 1; any other value also resets to 1.
        if (buildHow == 1)
        {
            buildHow = 10;
        }
        else if (buildHow == 10)
        {
            buildHow = 100;
        }
        else
        {
            buildHow = 1;
        }

        show_buildHow();
    }

    /// <summary>
    /// 刷新显示buildHow
    /// </summary>
    private void show_buildHow()
    {
        // This label is written only here, so it stays unset until the first click.
        txt_buildHow.text = "x " + buildHow.ToString();
    }
}
