/*
 * Lets the player restore a cloud save: it checks the session, fetches and applies the cloud data,
 * stops saving and reloads the main scene. Any failure is shown as a short notice, and the device
 * identifier can be displayed.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CloudRecoveryController : MonoBehaviour
{
    public Text text;
    public async void GetCloudData()
    {
        // 取云端存档（比本地新才替换本地），再重新载入主场景
        try
        {
            // An invalid session is thrown here so that it ends in the same failure notice as a
            // network error.
            if (!NakamaManager.Instance.IsSessionValid) throw new System.Exception("未登录");
            await GameDataManager.Instance.GetCloudData();
            GameDataManager.Instance.UpdateCloudData();
            C_Date.Instance.ifCanSave = 0; // 重载前不再存档，免得旧数据盖掉恢复的存档
            UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_Main");
        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
            C_Client.show_littleNews("从云端恢复失败，请先登录并检查网络");
        }
    }

    public void ShowUserID()
    {
        Debug.Log(SystemInfo.deviceUniqueIdentifier);
        C_Client.show_littleNews(SystemInfo.deviceUniqueIdentifier);
    }

    private void OnEnable()
    {
        text.text = LanguageUtils.GetTranslation("是否从云端恢复？") + "\n<size=20>(" + SystemInfo.deviceUniqueIdentifier + ")</size>";
    }
}
