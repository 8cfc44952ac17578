using UnityEngine;

public class ZiYuanSprite : MonoBehaviour
{
    [SerializeField]
    public Sprite[] ZiYuanSprites_public = new Sprite[6];

    /// <summary>
    /// The seventh slot stays null so index 6 can be read without an exception when there is no
    /// resource.
    /// </summary>
    public static Sprite[] ZiYuanSprites = new Sprite[7];

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < 6; i++)
        {
            ZiYuanSprites[i] = ZiYuanSprites_public[i];
        }
        ZiYuanSprites[6] = null;
    }
}
