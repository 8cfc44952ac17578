// Scene_Main 的战斗部分：图片表、主控 C_Client、通关面板。
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Puts the sprite table objects at the scene root, then C_Client and its win panel under the
    /// canvas.
    /// </summary>
    static void MainBattle(Transform canvas)
    {
        Add<BOSSSprite>(null, "BOSSSprite");
        Add<NumSprite>(null, "NumSprite");
        Add<SoldierSprite>(null, "SoldierSprite");
        Add<ShengQiSprite>(null, "ShengQiSprite");
        Add<ZiYuanSprite>(null, "ZiYuanSprite");

        C_Client client = Add<C_Client>(canvas, "Client");
        // C_Client's Awake copies this canvas into a static, and its pop-ups are instantiated
        // under it.
        client.canvas_main_public = canvas.GetComponent<Canvas>();

        // 通关面板：碎片铺在 img_background 上；img_background_perfab 是面板里先隐藏的结束画面（时间、得分、继续）
        C_Win win = Add<C_Win>(canvas, "Win");
        win.img_background = Add<Image>(win.transform, "img_background");
        win.img_background_perfab = Add<Image>(win.transform, "img_background_perfab");
        win.txt_GameTime = Add<Text>(win.img_background_perfab.transform, "txt_GameTime");
        win.txt_DeFen = Add<Text>(win.img_background_perfab.transform, "txt_DeFen");
        Add<Button>(win.img_background_perfab.transform, "Button_reStartGame").onClick.AddListener(win.reStartGame);
        win.img_background_perfab.gameObject.SetActive(false);
        // The theBreakBoss_image prefab is its own root object registered through Prefab, not a
        // child of the panel.
        win.theBreakBoss_image_perfab = Prefab<Image>("theBreakBoss_image");
        // Win_public is the object C_Client turns on when the last BOSS falls or a finished save
        // loads; until then it stays hidden.
        client.Win_public = win.gameObject;
        client.Win_public.SetActive(false);
    }
}
