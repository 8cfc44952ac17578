/*
 * Hides its own GameObject at Start unless Application.platform matches an entry in platforms, so
 * an empty array always hides it.
 */
using UnityEngine;

public class PlatformActiveController : MonoBehaviour
{
    public RuntimePlatform[] platforms;

    void Start()
    {
        //是否显示
        bool conditionExp = false;
        foreach (var platform in platforms)
        {
            //在显示列表
            if (Application.platform == platform)
            {
                conditionExp = true;
                break;
            }

        }
        gameObject.SetActive(conditionExp);
    }

    // Update is called once per frame
    void Update()
    {

    }


}
