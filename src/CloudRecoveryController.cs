using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CloudRecoveryController : MonoBehaviour
{
    public Text text;
    public void GetCloudData()
    {
    }

    public void ShowUserID()
    {
        Debug.Log(SystemInfo.deviceUniqueIdentifier);
        C_Client.show_littleNews(SystemInfo.deviceUniqueIdentifier);
    }

    private void OnEnable()
    {
        // Rebuilt on each enable; the size tag only renders when this Text allows rich text.
        text.text = LanguageUtils.GetTranslation("是否从云端恢复？") + "\n<size=20>(" + SystemInfo.deviceUniqueIdentifier + ")</size>";
    }
}
