/*
 * On confirmation, starts a cloud save at most once per 120-second cooldown, and closes the dialog
 * whether the save ran or was refused. OnEnable sets the prompt text each time the dialog appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloudSaveController : MonoBehaviour
{
    public Text text;
    private bool WaitForSave;

    public void SaveToCloudData()
    {
        if (WaitForSave == false)
        {
            C_SaveLoad.toSaveGame(true, true);

            WaitForSave = true;

            Timer.Wait(120, () =>
            {
                WaitForSave = false;
            });
        }
        else
        {
            C_Client.show_littleNews("保存云端冷却中，请稍等再试~");
        }

        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        text.text = LanguageUtils.GetTranslation("是否保存到云端？");
    }
}
