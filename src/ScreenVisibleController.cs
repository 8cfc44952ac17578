/*
 * Every frame, shows each RectTransform in list only while its screen rectangle overlaps this
 * object's rectangle, and hides the ones that fall outside it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenVisibleController : MonoBehaviour
{
    public List<RectTransform> list = new List<RectTransform>();

    private RectTransform rectTransform;

    // Start is called before the first frame update
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        Rect rect = RectTransformToScreenSpace(rectTransform);

        foreach (var item in list)
        {
            Rect itemRect = RectTransformToScreenSpace(item);
            item.gameObject.SetActive(itemRect.Overlaps(rect));
        }
    }

    /// <summary>
    /// 将RectTransform转换成屏幕坐标
    /// </summary>
    /// <param name="transform"></param>
    /// <returns></returns>
    public static Rect RectTransformToScreenSpace(RectTransform transform)
    {
        Vector2 size = Vector2.Scale(transform.rect.size, transform.lossyScale);
        // Flips y so it grows downward from the screen top, and the pivot shifts below move the
        // origin to the top-left corner. For example, position (200,300), size 100x50, pivot
        // (0.5,0.5) and Screen.height 600 give x 150, y 275, width 99 and height 49.
        Rect rect = new Rect(transform.position.x, Screen.height - transform.position.y, size.x - 1, size.y - 1);
        rect.x -= (transform.pivot.x * size.x);
        rect.y -= ((1.0f - transform.pivot.y) * size.y);
        return rect;
    }
}
