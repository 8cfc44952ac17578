// Scene_Main 的图鉴：提示、设置、崇拜、伤害排行、转生；云存档、排行榜、语言；小界面行为。
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Puts the settings, Image_ChongBai, image_DamPaiHang and restart parts inside pan_Book.
    /// Dialogs opened by buttons (language, tutorial, cloud save, cloud recovery, leaderboard) and
    /// the small pop-ups go straight under the canvas.
    /// </summary>
    static void MainBook(Transform canvas)
    {
        C_Book book = Add<C_Book>(canvas, "pan_Book");
        Transform t = book.transform;
        book.Image_Setting = Panel(t, "Image_Setting");
        Transform setting = book.Image_Setting.transform;
        book.Toggle_diXiaoHao = Add<Toggle>(setting, "Toggle_diXiaoHao");
        book.Toggle_showDamInSoldier = Add<Toggle>(setting, "Toggle_showDamInSoldier");
        book.Toggle_showDamInBOSS = Add<Toggle>(setting, "Toggle_showDamInBOSS");
        book.Toggle_showSkill = Add<Toggle>(setting, "Toggle_showSkill");
        Add<VersionTextController>(setting, "Text_Version").gameObject.AddComponent<Text>();
        // Each of these two buttons gets a PlatformActiveController with one platform: Android for
        // Button_DianZan, iPhone for Button_AppStore.
        Add<Button>(setting, "Button_DianZan").gameObject.AddComponent<PlatformActiveController>().platforms = new[] { RuntimePlatform.Android };
        Add<Button>(setting, "Button_AppStore").gameObject.AddComponent<PlatformActiveController>().platforms = new[] { RuntimePlatform.IPhonePlayer };
        Add<Button>(setting, "Button_Copy").gameObject.AddComponent<ButtonClick_Copy>().copyString = "daboss";
        // 语言：按钮、确认框，以及跟着语言挪位置、换字号的字
        Add<Button>(setting, "Button_English").gameObject.AddComponent<LanguageButtonBehaviour>();
        Text language = Add<Text>(setting, "Text_Language");
        language.text = "语言";
        // TextBeMove and TextBeSmall_Common each hold one value per language on the same Text: x
        // position 0 or -40, and font size 30 or 22, Chinese first.
        TextBeMove move = language.gameObject.AddComponent<TextBeMove>();
        move.TextlocalPositionX_Chinese = 0;
        move.TextlocalPositionX_English = -40;
        TextBeSmall_Common small = language.gameObject.AddComponent<TextBeSmall_Common>();
        small.TextFontSize_Chinese = 30;
        small.TextFontSize_English = 22;
        Panel(canvas, "pan_LanguageDialog").gameObject.AddComponent<LanguageDialogBehaviour>();
        // Opener returns its target, so JiaoCheng_BeChinese lands on the hidden pan_JiaoCheng
        // panel, not on the button.
        Opener(t, "Button_JiaoCheng", Panel(canvas, "pan_JiaoCheng").gameObject).AddComponent<JiaoCheng_BeChinese>();

        book.Image_ChongBai = Panel(t, "Image_ChongBai");
        book.txt_ChongBai_Title = Add<Text>(book.Image_ChongBai.transform, "txt_ChongBai_Title");
        // Makes seven buttons, Button_CB0 to Button_CB6, and each also gets an Image on its own
        // object.
        book.Button_CBs = Many<Button>(book.Image_ChongBai.transform, "Button_CB", 7);
        foreach (Button b in book.Button_CBs) b.gameObject.AddComponent<Image>();

        book.image_DamPaiHang = Panel(t, "image_DamPaiHang");
        book.Content_DamPaiHang_public = Add<RectTransform>(book.image_DamPaiHang.transform, "Content_DamPaiHang").gameObject;
        // The three child names start with Text, so Prefab gives each a Text. The next lines find
        // them by the same names and wire them to the row's fields.
        DamageElementBehaviour row = Prefab<DamageElementBehaviour>("aTiao_DamPaiHang", "Text_XuHao", "Text_Name", "Text_Dam");
        row.Text_XuHao = row.transform.Find("Text_XuHao").GetComponent<Text>();
        row.Text_Name = row.transform.Find("Text_Name").GetComponent<Text>();
        row.Text_Dam = row.transform.Find("Text_Dam").GetComponent<Text>();
        // Slider_Dam sits outside Prefab's naming rule and is added directly as a Slider child of
        // the registered root.
        row.Slider_Dam = Add<Slider>(row.transform, "Slider_Dam");
        // pf_aTiao_DamPaiHang is the Image on the row root, so instantiating it clones the whole
        // row along with its DamageElementBehaviour.
        book.pf_aTiao_DamPaiHang = row.gameObject.AddComponent<Image>();

        Add<Button>(t, "ButtonClick_ReStart").gameObject.AddComponent<ButtonClick_ReStart>();

        // 云存档、云恢复：确认框，由按钮打开
        CloudSaveController save = Panel(canvas, "pan_CloudSave").gameObject.AddComponent<CloudSaveController>();
        // Each confirm panel gets a child Text wired to its controller's text field. Opener adds
        // the pan_Book button that shows the panel.
        save.text = Add<Text>(save.transform, "Text");
        Opener(t, "Button_CloudSave", save.gameObject);
        CloudRecoveryController recovery = Panel(canvas, "pan_CloudRecovery").gameObject.AddComponent<CloudRecoveryController>();
        recovery.text = Add<Text>(recovery.transform, "Text");
        Opener(t, "Button_CloudRecovery", recovery.gameObject);

        // 排行榜：三个榜各一列，共用一行的预制体
        LeaderBoardController board = Panel(canvas, "pan_LeaderBoard").gameObject.AddComponent<LeaderBoardController>();
        board.myColor = Color.yellow;
        // One row prefab serves all three boards. line.name is a Text field of LeaderBoardImage,
        // not the object's name.
        LeaderBoardImage line = Prefab<LeaderBoardImage>("aRank", "Text_Rank", "Text_Name", "Text_Score");
        line.rank = line.transform.Find("Text_Rank").GetComponent<Text>();
        line.name = line.transform.Find("Text_Name").GetComponent<Text>();
        line.score = line.transform.Find("Text_Score").GetComponent<Text>();
        // Each board id is a fixed prefix plus the board name, and each board gets its own
        // Content_ list under the leaderboard panel.
        foreach (string name in new[] { "PHBScore", "PHBsoldier", "PHBarmy" })
            board.allLeaderboardList.Add(new UILeaderboardData { name = "com.miraLin.daboss." + name, textPrefab = line, rankListTransform = Add<RectTransform>(board.transform, "Content_" + name) });
        Opener(t, "Button_PaiHangBang", board.gameObject);

        // 小界面行为：自动按下的按钮、关掉父面板的按钮、定时销毁、手指跳动、按可见区域显隐
        Popup<ButtonClick_CloseParent>(canvas, "pan_NewBoss", "Button_NewBoss").gameObject.AddComponent<Auto_ClickNewBoss>();
        Popup<ButtonClick_CloseParent>(canvas, "pan_OldBoss", "Button_OldBoss").gameObject.AddComponent<Auto_ClickOldBoss>();
        Popup<ButtonClick_CloseParent>(canvas, "pan_ContinueNewBoss", "Button_ContinueNewBoss").gameObject.AddComponent<Auto_ClickContinueNewBoss>();
        Popup<ButtonClick_liXian>(canvas, "pan_liXian", "Button_liXian");
        Popup<ButtonClick_ShuoMing>(canvas, "pan_ShuoMing", "Button_ShuoMing");
        Popup<ButtonClick_JinHuaShuoMing>(canvas, "pan_JinHuaShuoMing", "Button_JinHuaShuoMing");
        Popup<ButtonClick_BuyInfoOK>(canvas, "pan_BuyInfo", "Button_BuyInfoOK");
        // These are bare objects under the canvas that only carry AutoDestroy,
        // AutoDestroy_longTime and ShouZhiTiaoDong.
        Add<AutoDestroy>(canvas, "AutoDestroy");
        Add<AutoDestroy_longTime>(canvas, "AutoDestroy_longTime");
        Add<ShouZhiTiaoDong>(canvas, "img_ShouZhi");
        ScreenVisibleController view = Add<ScreenVisibleController>(canvas, "Viewport");
        view.GetComponent<RectTransform>().sizeDelta = new Vector2(500, 500);
        // Makes two 100x100 items named Item0 and Item2000 at y 0 and y 2000: one within the
        // 500x500 Viewport size and one far beyond it.
        foreach (float y in new[] { 0f, 2000f })
        {
            RectTransform item = Add<RectTransform>(view.transform, "Item" + y);
            item.sizeDelta = new Vector2(100, 100);
            item.anchoredPosition = new Vector2(0, y);
            view.list.Add(item);
        }
    }

    // 一开始隐藏的面板
    static Image Panel(Transform parent, string name)
    {
        // The object exists for references right away but stays inactive until something calls
        // SetActive(true) on it.
        Image panel = Add<Image>(parent, name);
        panel.gameObject.SetActive(false);
        return panel;
    }

    // 打开 target 的按钮（场景里按钮的 OnClick 设成 target.SetActive(true)）
    static GameObject Opener(Transform parent, string name, GameObject target)
    {
        // The lambda captures target, so every click shows that same object.
        Add<Button>(parent, name).onClick.AddListener(() => target.SetActive(true));
        return target;
    }

    // 显示着的小面板和它里面挂着 T 的按钮
    static Button Popup<T>(Transform canvas, string panel, string button) where T : Component
    {
        // Unlike Panel, the pop-up panel stays active. T goes on the button's own object beside
        // the Button.
        Button b = Add<Button>(Add<Image>(canvas, panel).transform, button);
        b.gameObject.AddComponent<T>();
        return b;
    }
}
