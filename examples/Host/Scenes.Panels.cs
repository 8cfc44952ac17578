// Scene_Main 的面板：士兵、资源、圣器、雇佣、进化。
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds C_pan_Soldier, C_pan_ZiYuan and C_ShengQi with their child controls and fixed-size
    /// arrays, plus bare C_pan_GuYong and C_JinHua objects.
    /// </summary>
    static void MainPanels(Transform canvas)
    {
        C_pan_Soldier soldier = Add<C_pan_Soldier>(canvas, "pan_Soldier");
        // Under Prefab's naming rule the txt_ children get a Text and img_pic gets an Image. The
        // Button and ButtonClick added next sit on the row root itself.
        soldier.img_aSoldier_perfab_public = Prefab<Image>("img_aSoldier", "img_pic", "txt_name", "txt_lv_num", "txt_atk_num", "txt_attcd_num", "txt_skills");
        soldier.img_aSoldier_perfab_public.gameObject.AddComponent<Button>();
        soldier.img_aSoldier_perfab_public.gameObject.AddComponent<ButtonClick>();
        // 士兵详情：点一行打开，再点关上
        soldier.ScrollView_soldierInfo_public = Add<Image>(soldier.transform, "ScrollView_soldierInfo").gameObject;
        // Makes eleven info_txts0 to info_txts10 and two info_imgs0 to info_imgs1 under the
        // details view, which starts hidden.
        soldier.info_txts_public = Many<Text>(soldier.ScrollView_soldierInfo_public.transform, "info_txts", 11);
        soldier.info_imgs_public = Many<Image>(soldier.ScrollView_soldierInfo_public.transform, "info_imgs", 2);
        soldier.ScrollView_soldierInfo_public.SetActive(false);
        // 顶栏按钮：静态处理方法由按钮的 onClick 调
        Add<Button>(canvas, "TopBtn_soldier").onClick.AddListener(C_pan_Soldier.click_TopBtn_HaveToDo_soldier);

        C_pan_ZiYuan ziYuan = Add<C_pan_ZiYuan>(canvas, "pan_ZiYuan");
        // Makes three rows of six Texts each, named with suffixes 0 to 5.
        ziYuan.txt_ziYuans_public = Many<Text>(ziYuan.transform, "txt_ziYuans", 6);
        ziYuan.txt_buildings_public = Many<Text>(ziYuan.transform, "txt_buildings", 6);
        ziYuan.txt_ziYuans_inGuYong_public = Many<Text>(ziYuan.transform, "txt_ziYuans_inGuYong", 6);
        // 选了建筑显示建造所需，顶栏按钮换成生产间隔
        ziYuan.img_sold_public = Add<Image>(ziYuan.transform, "img_sold");
        // img_sold holds the four txt_solds and img_ziYuan; img_NoSold holds only txt_ProduceCD.
        ziYuan.txt_solds = Many<Text>(ziYuan.img_sold_public.transform, "txt_solds", 4);
        ziYuan.img_ziYuan = Add<Image>(ziYuan.img_sold_public.transform, "img_ziYuan");
        ziYuan.img_NoSold_public = Add<Image>(ziYuan.transform, "img_NoSold");
        ziYuan.txt_ProduceCD_public = Add<Text>(ziYuan.img_NoSold_public.transform, "txt_ProduceCD");
        Add<Button>(canvas, "TopBtn_ziYuan").onClick.AddListener(C_pan_ZiYuan.click_TopBtn_HaveToDo_ziYuan);

        C_ShengQi shengQi = Add<C_ShengQi>(canvas, "pan_ShengQi");
        shengQi.img_aShengQi_perfab_public = Prefab<Image>("img_aShengQi", "Image", "Text_Name", "Text_Lv");
        shengQi.img_aShengQi_perfab_public.gameObject.AddComponent<Button>();
        shengQi.img_aShengQi_perfab_public.gameObject.AddComponent<ButtonClick_ShengQi>();
        // 圣器面板：卡片、选中圣器的信息和升级按钮，打开前隐藏
        Transform bg = Add<Image>(shengQi.transform, "imgBackground_ShengQi").transform;
        shengQi.imgBackground_ShengQi_public = bg.GetComponent<Image>();
        shengQi.Content_ShengQi_public = Add<Image>(bg, "Content_ShengQi").gameObject;
        shengQi.txt_ShengQi_Name_public = Add<Text>(bg, "txt_ShengQi_Name");
        shengQi.txt_ShengQi_LV_public = Add<Text>(bg, "txt_ShengQi_LV");
        shengQi.txt_ShengQi_Info_public = Add<Text>(bg, "txt_ShengQi_Info");
        shengQi.txt_ShengQi_costXYC_public = Add<Text>(bg, "txt_ShengQi_costXYC");
        shengQi.txt_ShengQi_XYCnum = Add<Text>(bg, "txt_ShengQi_XYCnum");
        shengQi.btn_LvUp_public = Add<Button>(bg, "btn_LvUp");
        bg.gameObject.SetActive(false);

        // These two panels get only their script on an empty object.
        Add<C_pan_GuYong>(canvas, "pan_GuYong");
        Add<C_JinHua>(canvas, "pan_JinHua");
    }
}
