/*
 * Copies one DamageElement into a UI row: index, name, preformatted damage text, and damagePercent
 * as the slider value.
 */
using UnityEngine;
using UnityEngine.UI;
public class DamageElementBehaviour : MonoBehaviour
{
    public Text Text_XuHao;
    public Text Text_Name;
    public Text Text_Dam;
    public Slider Slider_Dam;
    public void SetData(DamageElement element)
    {
        Text_XuHao.text = element.index.ToString();
        Text_Name.text = element.soliderName;
        Text_Dam.text = element.damageString;
        Slider_Dam.value = element.damagePercent;
    }
}
