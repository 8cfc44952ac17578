// Scene_Main 的图鉴：提示、设置、崇拜、伤害排行。
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void MainBook(Transform canvas)
    {
        Add<C_Book>(canvas, "pan_Book");
    }
}
