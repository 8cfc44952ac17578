/*
 * Share forwards the call to toShare on the Singleton<Mob_Share> instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareBehaviour : MonoBehaviour
{
    public void Share()
    {
        Singleton<Mob_Share>.Instance.toShare();
    }
}
