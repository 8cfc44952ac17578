using UnityEngine;

/// <summary>
/// Removes its object 4 seconds after Start.
/// </summary>
public class AutoDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        Destroy(gameObject, 4);
    }
}

/// <summary>
/// Same as AutoDestroy but the delay is set per instance, 15 seconds by default.
/// </summary>
public class AutoDestroy_longTime : MonoBehaviour
{
    public float destoryTime = 15;

    // Start is called before the first frame update
    private void Start()
    {
        Destroy(gameObject, destoryTime);
    }
}
