using UnityEngine;
using UnityEngine.UI;

public class ExchangeCodeViewController : MonoBehaviour
{
    public Text text;
    public Button button;
    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Shows the definition id above the code. A click copies the code and removes this entry.
    /// </summary>
    public void SetData(string code,string definition_id,ExchangeCodeController controller)
    {
        text.text = definition_id+"\n" + code;
        button.onClick.AddListener(delegate
        {
            UniClipboard.SetText(code);
            UIManager.Instance.ShowTips("复制成功:" + code);
            Destroy(this.gameObject);
        });
    }
}
