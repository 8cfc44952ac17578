/*
 * In Awake, sets its own local x to the Chinese or English inspector value according to the
 * current I2 Localization language, keeping y.
 */
using I2.Loc;
using UnityEngine;

public class TextBeMove : MonoBehaviour
{
    protected GameObject text;
    public int TextlocalPositionX_Chinese;
    public int TextlocalPositionX_English;

    void Awake()
    {
        text = gameObject;

        // Any language other than exactly "Chinese" takes the English value.
        if (LocalizationManager.CurrentLanguage == "Chinese")
        {
            text.transform.localPosition = new Vector2(TextlocalPositionX_Chinese, text.transform.localPosition.y);
        }
        else
        {
            text.transform.localPosition = new Vector2(TextlocalPositionX_English, text.transform.localPosition.y);
        }
    }
}
