using UnityEngine;
using UnityEngine.UI;

public class ButtonClick_Copy : MonoBehaviour
{
    public string copyString = "";

    // Start is called before the first frame update
    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate
        {
            // An empty copyString still copies and still shows the success message.
            UniClipboard.SetText(copyString);
            C_Client.show_littleNews("复制成功！");
        });
    }
}
