/*
 * Start copies the inspector's sprites into a static array, so that the static
 * whatShengQiSpriteUWant can map a name to its sprite. Because the copy runs in Start rather than
 * Awake, lookups made before this object's first frame, such as from other objects' Awake, return
 * null.
 */
using UnityEngine;

public class ShengQiSprite : MonoBehaviour
{
    [SerializeField]
    public Sprite[] ShengQiSprites_public = new Sprite[17];

    /// <summary>
    /// Shared by every instance, so the last one to start overwrites it. It has 17 slots, indexed
    /// 0–16 by the name switch below.
    /// </summary>
    public static Sprite[] ShengQiSprites = new Sprite[17];

    // Start is called before the first frame update
    void Start()
    {
        // The loop runs over the inspector array's Length, so that array must hold at most 17
        // sprites; any slots it does not fill stay null.
        for (int i = 0; i < ShengQiSprites_public.Length; i++)
        {
            ShengQiSprites[i] = ShengQiSprites_public[i];
        }
    }




    #region 发送Sprite供大家使用

    public static Sprite whatShengQiSpriteUWant(string ShengQiName)
    {
        Sprite ss = null;
        // Each of the 17 name keys maps to a fixed index from 0 to 16, in the order listed. A null
        // or unknown name logs an error and returns null.
        switch (ShengQiName)
        {
            case "光之圣剑":
                ss = ShengQiSprites[0];
                break;
            case "魔之圣剑":
                ss = ShengQiSprites[1];
                break;
            case "火焰圣剑":
                ss = ShengQiSprites[2];
                break;
            case "冰霜圣剑":
                ss = ShengQiSprites[3];
                break;
            case "丰收之叶":
                ss = ShengQiSprites[4];
                break;
            case "大魔法帽":
                ss = ShengQiSprites[5];
                break;
            case "黄金之心":
                ss = ShengQiSprites[6];
                break;
            case "红龙之心":
                ss = ShengQiSprites[7];
                break;
            case "摄取之爪":
                ss = ShengQiSprites[8];
                break;
            case "钢炼拳套":
                ss = ShengQiSprites[9];
                break;
            case "光之匕首":
                ss = ShengQiSprites[10];
                break;
            case "魔之匕首":
                ss = ShengQiSprites[11];
                break;
            case "焰之匕首":
                ss = ShengQiSprites[12];
                break;
            case "冰之匕首":
                ss = ShengQiSprites[13];
                break;
            case "力量巨剑":
                ss = ShengQiSprites[14];
                break;
            case "黄金权杖":
                ss = ShengQiSprites[15];
                break;
            case "圣龙项链":
                ss = ShengQiSprites[16];
                break;
            default:
                Debug.LogError("圣器图像！！！");
                break;
        }

        return ss;
    }
    #endregion
}
