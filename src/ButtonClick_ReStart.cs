/*
 * Wires the attached button to restart the game, deducting Restart_XingYunCao_Count from
 * C_Date.Instance.XingYunCao first; a smaller balance only shows a short message.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClick_ReStart : MonoBehaviour
{
    public int Restart_XingYunCao_Count = 30;

    // Start is called before the first frame update
    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate
        {
            // A balance equal to the cost, such as 30 of 30, still restarts and leaves zero.
            if (C_Date.Instance.XingYunCao >= Restart_XingYunCao_Count)
            {
                C_pan_XingYunCao.changeXingYunCao(-Restart_XingYunCao_Count);
                C_Book.click_ReStartGameYES();
            }
            else
            {
                C_Client.show_littleNews("幸运草不足");
            }
        });
    }
}
