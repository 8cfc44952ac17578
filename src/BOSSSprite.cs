/*
 * Awake copies the inspector's boss sprites into a static array, so that the static
 * whatBOSSSpriteUWant can map a boss name to its sprite from anywhere. Lookups return null until
 * Awake has run.
 */
using UnityEngine;

public class BOSSSprite : MonoBehaviour
{
    [SerializeField]
    public Sprite[] BOSSSprites_public = new Sprite[17];

    /// <summary>
    /// Shared by every BOSSSprite instance, so the last instance to wake overwrites it. It has 17
    /// slots, indexed 0–16 by the name switch below.
    /// </summary>
    public static Sprite[] BOSSSprites = new Sprite[17];


    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        // The loop runs over the inspector array's Length, so that array must hold at most 17
        // sprites. With fewer, the remaining static slots stay null.
        for (int i = 0; i < BOSSSprites_public.Length; i++)
        {
            BOSSSprites[i] = BOSSSprites_public[i];
        }
    }


    #region 发送Sprite供大家使用

    public static Sprite whatBOSSSpriteUWant(string BOSSName)
    {
        Sprite ss = null;
        // Each of the 17 name keys maps to a fixed index from 0 to 16, in the order listed. The
        // string switch is an exact, case-sensitive match. A null or unknown name falls to
        // default, logs an error and returns null.
        switch (BOSSName)
        {
            case "地狱恶犬":
                ss = BOSSSprites[0];
                break;
            case "地狱三头犬":
                ss = BOSSSprites[1];
                break;
            case "邪恶小龙师":
                ss = BOSSSprites[2];
                break;
            case "邪恶小龙尊":
                ss = BOSSSprites[3];
                break;
            case "虚空之虫":
                ss = BOSSSprites[4];
                break;
            case "地食龙":
                ss = BOSSSprites[5];
                break;
            case "黑暗守卫":
                ss = BOSSSprites[6];
                break;
            case "混沌之眼":
                ss = BOSSSprites[7];
                break;
            case "腐岩巨人":
                ss = BOSSSprites[8];
                break;
            case "狰之刻印":
                ss = BOSSSprites[9];
                break;
            case "地陨龙":
                ss = BOSSSprites[10];
                break;
            case "红刹龙":
                ss = BOSSSprites[11];
                break;
            case "冥王龙":
                ss = BOSSSprites[12];
                break;
            case "圣空龙":
                ss = BOSSSprites[13];
                break;
            case "星陨龙":
                ss = BOSSSprites[14];
                break;
            case "炼狱红刹龙":
                ss = BOSSSprites[15];
                break;
            case "地圣龙":
                ss = BOSSSprites[16];
                break;
            default:
                Debug.LogError("BOSS图像！！！");
                break;
        }

        return ss;
    }
    #endregion
}
