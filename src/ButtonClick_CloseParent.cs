using UnityEngine;
using UnityEngine.UI;

public class ButtonClick_CloseParent : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // Calls the same handler as ButtonClick_liXian, on the parent object.
        GetComponent<Button>().onClick.AddListener(delegate { C_Client.click_liXianOk(gameObject.transform.parent.gameObject); });
    }
}
