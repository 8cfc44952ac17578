/*
 * Bobs its object endlessly: goUp and goDown each tween the local position for 1.2 seconds with
 * DOTween, then schedule each other through Timer.Wait after the same 1.2 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class ShouZhiTiaoDong : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        var xx = gameObject.transform.localPosition.x;
        var yy = gameObject.transform.localPosition.y;

        goUp(xx, yy);
    }
    private void goUp(float xx, float yy)
    {
        // Rises 40 units above the saved start position, with z forced to 0.
        gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(xx, yy + 40, 0), 1.2f);

        Timer.Wait(1.2f, () =>
        {
            goDown(xx, yy);
        });
    }
    private void goDown(float xx, float yy)
    {
        gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(xx, yy + 0, 0), 1.2f);

        Timer.Wait(1.2f, () =>
        {
            goUp(xx, yy);
        });
    }

}
