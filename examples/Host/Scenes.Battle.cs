// Scene_Main 的战斗部分：图片表、主控 C_Client、通关面板。
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void MainBattle(Transform canvas)
    {
        Add<BOSSSprite>(null, "BOSSSprite");
        Add<NumSprite>(null, "NumSprite");
        Add<SoldierSprite>(null, "SoldierSprite");
        Add<ShengQiSprite>(null, "ShengQiSprite");
        Add<ZiYuanSprite>(null, "ZiYuanSprite");

        C_Client client = Add<C_Client>(canvas, "Client");
        client.Win_public = Add<C_Win>(canvas, "Win").gameObject;
        client.Win_public.SetActive(false);
    }
}
