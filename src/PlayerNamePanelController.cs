/*
 * Only holds inspector references to an InputField and a Button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerNamePanelController : MonoBehaviour
{
    public InputField input;
    public Button button;
}
