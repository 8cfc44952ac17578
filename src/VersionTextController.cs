/*
 * Shows Application.version in this object's UI Text once at startup, logging it and formatting it
 * through a translated template.
 */
using UnityEngine.UI;
using UnityEngine;

public class VersionTextController : MonoBehaviour
{
    void Start()
    {
        Text version = this.GetComponent<Text>();
        // Without a Text component on this object, nothing is logged or shown.
        if (version != null)
        {
            Debug.Log("Application Version : " + Application.version);
            version.text = LanguageUtils.GetTranslation("版本：{0}", Application.version);
        }
    }

    void Update()
    {

    }
}
