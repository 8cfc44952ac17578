/*
 * Shared interface helpers on a singleton. Each Show method copies a prefab under the Canvas found
 * in the scene, moves it to the front with SetAsLastSibling, and fills a child Text with a
 * translated string. Tips float up and destroy themselves, and confirm dialogs destroy themselves
 * on either button. The single waiting panel is kept in a field and toggled, while the name panel
 * is handed back to the caller. The prefabs must contain the child paths these methods look up by
 * name.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通用界面：飘字提示、确认框、等待框、取名框。预制体由 UIConfig 设置，复制品放在当前场景的 Canvas 下，
/// 换场景时跟着场景一起销毁。
/// </summary>
public class UIManager : Singleton<UIManager>
{
    public Image littleNewPrefab;
    public Image popupUIPrefab;
    public Image conformUIPrefab;
    public Image waitingUIPrefab;
    public PlayerNamePanelController playerNamePrefab;

    private Image waitingUI;

    //复制一个预制体到场景的Canvas下（没有Canvas就不挂父物体）
    private T MakeUI<T>(T prefab) where T : UnityEngine.Object
    {
        // FindObjectOfType picks one Canvas by itself, so with several canvases the caller cannot
        // choose the parent.
        Canvas canvas = FindObjectOfType<Canvas>();
        if (canvas)
        {
            return Instantiate(prefab, canvas.transform);
        }
        return Instantiate(prefab);
    }

    /// <summary>
    /// 飘字提示：往上飘，2秒后消失
    /// </summary>
    public void ShowTips(string fmt, params object[] args)
    {
        string text = LanguageUtils.GetTranslation(fmt, args);
        Debug.Log("Tips:" + text);
        // Without a tip prefab, the text is only logged.
        if (!littleNewPrefab)
            return;
        Image tip = MakeUI(littleNewPrefab);
        tip.transform.SetAsLastSibling();
        tip.transform.Find("Text").GetComponent<Text>().text = text;
        Vector3 pos = tip.transform.localPosition;
        // Moves 100 units up over 1.5 seconds; the object is destroyed at 2 seconds.
        tip.transform.DOLocalMove(new Vector3(pos.x, pos.y + 100, pos.z), 1.5f);
        Destroy(tip.gameObject, 2);
    }

    /// <summary>
    /// 确认框：是 -> onYes 后关闭，否 -> 关闭。返回弹框，调用者可以再加自己的按钮事件
    /// </summary>
    public GameObject ShowConform(Action onYes, string text)
    {
        GameObject popup = MakeUI(conformUIPrefab).gameObject;
        popup.transform.SetAsLastSibling();
        Transform ui = popup.transform.Find("Image_UI");
        ui.Find("Text").GetComponent<Text>().text = LanguageUtils.GetTranslation(text);
        ui.Find("Button_Yes").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (onYes != null)
            {
                onYes();
            }
            // Destroy is deferred to the end of the frame, so onYes can still use the popup.
            Destroy(popup);
        });
        ui.Find("Button_No").GetComponent<Button>().onClick.AddListener(() =>
        {
            Destroy(popup);
        });
        return popup;
    }

    /// <summary>
    /// 等待框只有一个，重复调用只换文字
    /// </summary>
    public void ShowWaitingUI(string text)
    {
        // Unity's null check also treats a destroyed panel as missing, so a new one is made after
        // a scene change.
        if (!waitingUI)
        {
            waitingUI = MakeUI(waitingUIPrefab);
        }
        waitingUI.transform.SetAsLastSibling();
        waitingUI.transform.Find("Text").GetComponent<Text>().text = LanguageUtils.GetTranslation(text);
        // Re-shows a panel that HideWaitingUI disabled.
        waitingUI.gameObject.SetActive(true);
    }

    public void HideWaitingUI()
    {
        if (waitingUI)
        {
            waitingUI.gameObject.SetActive(false);
        }
    }

    public PlayerNamePanelController ShowPlayerNameUI()
    {
        PlayerNamePanelController nameUI = MakeUI(playerNamePrefab);
        nameUI.transform.SetAsLastSibling();
        return nameUI;
    }
}
