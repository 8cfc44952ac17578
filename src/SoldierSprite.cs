/*
 * Awake copies the inspector's 43 soldier sprites into a static array, so that the static
 * whatSoldierSpriteUWant can turn a soldier name into its sprite from any script. The lookup is a
 * fixed table from name key to array index. A name it does not know logs an error and yields null,
 * so callers should be ready for a null sprite. Lookups made before Awake has run also return
 * null, because the static array starts with 43 empty slots.
 */
using UnityEngine;

public class SoldierSprite : MonoBehaviour
{
    [SerializeField]
    public Sprite[] SoldierSprites_public = new Sprite[43];

    /// <summary>
    /// Shared by every SoldierSprite instance, so the last instance to wake overwrites all slots it
    /// copies. It has 43 slots, matching the indices 0–42 used below.
    /// </summary>
    public static Sprite[] SoldierSprites = new Sprite[43];

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        // The loop follows the inspector array's Length, so that array must hold at most 43
        // sprites. With fewer, the remaining static slots stay null, and the names mapped to them
        // return null without the error log.
        for (int i = 0; i < SoldierSprites_public.Length; i++)
        {
            SoldierSprites[i] = SoldierSprites_public[i];
        }
    }


    #region 发送Sprite供大家使用

    public static Sprite whatSoldierSpriteUWant(string SoldierName)
    {
        Sprite ss = null;
        // The switch on the name is an exact, case-sensitive string match. A null name matches no
        // case and goes to default.
        switch (SoldierName)
        {
            // The cases run in index order in blocks of ten: 0–9, 10–19, 20–29, then 30–42. A new
            // soldier therefore needs a new case, a larger array in both declarations and a
            // matching sprite at the same index in the inspector.
            case "小勇者":
                ss = SoldierSprites[0];
                break;
            case "初级士兵":
                ss = SoldierSprites[1];
                break;
            case "厨子战士":
                ss = SoldierSprites[2];
                break;
            case "女弓手":
                ss = SoldierSprites[3];
                break;
            case "女刀客":
                ss = SoldierSprites[4];
                break;
            case "鹿战士":
                ss = SoldierSprites[5];
                break;
            case "猴子战士":
                ss = SoldierSprites[6];
                break;
            case "精怪战士":
                ss = SoldierSprites[7];
                break;
            case "精怪火术士":
                ss = SoldierSprites[8];
                break;
            case "皇家侍卫":
                ss = SoldierSprites[9];
                break;

            case "人马射手":
                ss = SoldierSprites[10];
                break;
            case "烟雾战士":
                ss = SoldierSprites[11];
                break;
            case "皇家骑士":
                ss = SoldierSprites[12];
                break;
            case "小人火剑士":
                ss = SoldierSprites[13];
                break;
            case "小人冰魂使":
                ss = SoldierSprites[14];
                break;
            case "小人风战士":
                ss = SoldierSprites[15];
                break;
            case "小人魔导士":
                ss = SoldierSprites[16];
                break;
            case "疾忍者":
                ss = SoldierSprites[17];
                break;
            case "鸦天狗":
                ss = SoldierSprites[18];
                break;
            case "赤恶鬼":
                ss = SoldierSprites[19];
                break;

            case "柳剑客":
                ss = SoldierSprites[20];
                break;
            case "天使战士":
                ss = SoldierSprites[21];
                break;
            case "丰收天使":
                ss = SoldierSprites[22];
                break;
            case "熔岩魔像":
                ss = SoldierSprites[23];
                break;
            case "夜剑客":
                ss = SoldierSprites[24];
                break;
            case "惩戒天使":
                ss = SoldierSprites[25];
                break;
            case "大法师":
                ss = SoldierSprites[26];
                break;
            case "传说剑卫":
                ss = SoldierSprites[27];
                break;
            case "冰霜女皇":
                ss = SoldierSprites[28];
                break;
            case "圣天使":
                ss = SoldierSprites[29];
                break;

            case "冰之女儿":
                ss = SoldierSprites[30];
                break;
            case "八岐大蛇":
                ss = SoldierSprites[31];
                break;
            case "时之魔神":
                ss = SoldierSprites[32];
                break;
            case "远古龙鲨":
                ss = SoldierSprites[33];
                break;
            case "万之恶魔":
                ss = SoldierSprites[34];
                break;
            case "神鸡":
                ss = SoldierSprites[35];
                break;
            case "蓝幼龙":
                ss = SoldierSprites[36];
                break;
            case "白龙驹":
                ss = SoldierSprites[37];
                break;
            case "弗尔大帝":
                ss = SoldierSprites[38];
                break;
            case "远古火鸟":
                ss = SoldierSprites[39];
                break;
            case "猫商人":
                ss = SoldierSprites[40];
                break;
            case "解封魔女":
                ss = SoldierSprites[41];
                break;
            case "巫之魔神":
                ss = SoldierSprites[42];
                break;
            // An unrecognised name keeps ss at null, so the method returns null after logging.
            default:
                Debug.LogError("雇佣兵图像！！！");
                break;
        }

        return ss;
    }
    #endregion
}
