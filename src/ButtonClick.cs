using UnityEngine;
using UnityEngine.UI;

public class ButtonClick : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // Passes this button's object so the handler can tell which button was pressed.
        GetComponent<Button>().onClick.AddListener(delegate { C_pan_Soldier.click_soldier(gameObject); });
    }
}
