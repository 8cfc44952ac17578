using UnityEngine;
using UnityEngine.UI;

public class ButtonClick_JinHuaShuoMing : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // Acts on the parent object, so the button must sit inside its panel.
        GetComponent<Button>().onClick.AddListener(delegate { C_Client.click_JinHuaShuoMingOk(gameObject.transform.parent.gameObject); });
    }
}
