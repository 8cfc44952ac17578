using UnityEngine;
using UnityEngine.UI;

public class ButtonClick_ShengQi : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // Passes this button's object to identify the item pressed.
        GetComponent<Button>().onClick.AddListener(delegate { C_ShengQi.click_aShengQi(gameObject); });
    }
}
