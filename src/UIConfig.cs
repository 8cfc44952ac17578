/*
 * Copies the five prefab references assigned on this component into the UIManager singleton when
 * Configure runs, so UIManager reads them from its own fields afterwards.
 */
using UnityEngine.UI;

public class UIConfig : ConfigBehaviour
{
    public Image littleNewPrefab;
    public Image popupUIPrefab;
    public Image conformUIPrefab;
    public Image waitingUIPrefab;
    public PlayerNamePanelController playerNamePrefab;
    /// <summary>
    /// Overwrites whatever the singleton held before, including with null for any prefab left
    /// unassigned here.
    /// </summary>
    public override void Configure()
    {
        Singleton<UIManager>.Instance.littleNewPrefab = littleNewPrefab;
        Singleton<UIManager>.Instance.popupUIPrefab = popupUIPrefab;
        Singleton<UIManager>.Instance.conformUIPrefab = conformUIPrefab;
        Singleton<UIManager>.Instance.waitingUIPrefab = waitingUIPrefab;
        Singleton<UIManager>.Instance.playerNamePrefab = playerNamePrefab;
    }
}
