/*
 * Renders one row of the daily gift list. UpdateData fills the row from a DailyGiftData and sets
 * the button state. Clicking records the claim in saved prefs, calls GetDailyGift on the first
 * C_pan_XingYunCao found in the scene, then locks the row as claimed.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
public class DailyGiftItem : MonoBehaviour
{
    public enum DailyGiftState { Unclaimed, Claim, Claimed }
    public Image image;
    public Text text;
    public Text dayText;

    public Button button;
    public Text buttonText;

    public int index;

    public void UpdateData(DailyGiftData data, DailyGiftState state = DailyGiftState.Claim)
    {
        image.sprite = data.sprite;
        text.text = data.des;
        
        index = data.index;
        // The stored index is zero-based, so the label is formatted with index + 1; index 0 shows
        // as day 1.
        dayText.text = LanguageUtils.GetTranslation("第{0}天", index + 1);

        updateButtonIsGot(state);
        // Removing old listeners first keeps a reused row from stacking handlers, which would run
        // the claim several times per click.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(delegate
        {
            // The prefs are written before the gift is granted. They store the next index (index +
            // 1) and the current gift time.
            SavePrefsManager.SetInt("DailyGiftIndex", index + 1);
            SavePrefsManager.SetString("DailyGiftTime", C_Date.Instance.dailyGiftTime.ToString());
            FindObjectOfType<C_pan_XingYunCao>().GetDailyGift(index);
            updateButtonIsGot(DailyGiftState.Claimed);
        });
        
    }
    public void updateButtonIsGot(DailyGiftState state)
    {
        switch (state)
        {
            case DailyGiftState.Unclaimed:
                buttonText.color = Color.grey;
                buttonText.text = "待领取";
                button.interactable = false;
                break;
            case DailyGiftState.Claim:
                buttonText.color = Color.black;
                buttonText.text = "领取";
                button.interactable = true;
                break;
            case DailyGiftState.Claimed:
                buttonText.color = Color.grey;
                buttonText.text = "已领取";
                button.interactable = false;
                break;
            // Any value outside the three named states shows a grey label and disables the button.
            default:
                buttonText.color = Color.grey;
                buttonText.text = "未知";
                button.interactable = false;
                break;
        }       
    }

}
