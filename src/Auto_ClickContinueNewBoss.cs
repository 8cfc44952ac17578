using UnityEngine;

/// <summary>
/// Presses this object's Button once after 750 frames, about 12.5 seconds at 60 fps.
/// </summary>
public class Auto_ClickContinueNewBoss : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances share and reset one counter.
    /// </summary>
    public static int tTime;

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        tTime++;
        if (tTime == 750) clickButton();
    }

    private void clickButton()
    {
        gameObject.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
    }

    private void OnEnable()
    {
        tTime = 0;
    }
}
