using UnityEngine;

public class NumSprite : MonoBehaviour
{
    [SerializeField]
    public Sprite[] NumSprites_public = new Sprite[10];

    /// <summary>
    /// Digit sprites indexed by digit 0 to 9. The inspector array needs at least 10 entries.
    /// </summary>
    public static Sprite[] NumSprites = new Sprite[10];

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        for (int i = 0; i < 10; i++)
        {
            NumSprites[i] = NumSprites_public[i];
        }
    }
}
