using UnityEngine;
using UnityEngine.UI;

public class ButtonClick_BuyInfoOK : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // Acts on the parent object, so the button must sit inside the panel it closes.
        GetComponent<Button>().onClick.AddListener(delegate { C_Client.click_closeParentGB(gameObject.transform.parent.gameObject); });
    }
}
