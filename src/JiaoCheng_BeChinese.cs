using UnityEngine;

public class JiaoCheng_BeChinese : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // Forces Chinese whenever this object starts, whatever the current setting.
        LanguageSettingBehaviour.SetLanguage("Chinese");
    }
}
