// Scene_Main 的面板：士兵、资源、圣器、雇佣、进化。
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void MainPanels(Transform canvas)
    {
        C_pan_Soldier soldier = Add<C_pan_Soldier>(canvas, "pan_Soldier");
        soldier.img_aSoldier_perfab_public = Prefab<Image>("img_aSoldier", "img_pic", "txt_name", "txt_lv_num", "txt_atk_num", "txt_attcd_num", "txt_skills");
        soldier.img_aSoldier_perfab_public.gameObject.AddComponent<Button>();
        soldier.img_aSoldier_perfab_public.gameObject.AddComponent<ButtonClick>();

        C_pan_ZiYuan ziYuan = Add<C_pan_ZiYuan>(canvas, "pan_ZiYuan");
        ziYuan.txt_ziYuans_public = Many<Text>(ziYuan.transform, "txt_ziYuans", 6);
        ziYuan.txt_buildings_public = Many<Text>(ziYuan.transform, "txt_buildings", 6);
        ziYuan.txt_ziYuans_inGuYong_public = Many<Text>(ziYuan.transform, "txt_ziYuans_inGuYong", 6);

        C_ShengQi shengQi = Add<C_ShengQi>(canvas, "pan_ShengQi");
        shengQi.img_aShengQi_perfab_public = Prefab<Image>("img_aShengQi", "Image", "Text_Name", "Text_Lv");
        shengQi.img_aShengQi_perfab_public.gameObject.AddComponent<Button>();
        shengQi.img_aShengQi_perfab_public.gameObject.AddComponent<ButtonClick_ShengQi>();

        Add<C_pan_GuYong>(canvas, "pan_GuYong");
        Add<C_JinHua>(canvas, "pan_JinHua");
    }
}
