/*
 * Start loads Scene_Main by name on this object's first frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 空场景：转生、切换语言时先进这里，第一帧再载入主场景，让游戏完整重载。
/// </summary>
public class Scene_null : MonoBehaviour
{
    private void Start()
    {
        SceneManager.LoadScene("Scene_Main");
    }
}
