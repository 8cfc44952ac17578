/*
 * Holds a public sampleURL string whose default the inspector can override.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareURLBehaviour : MonoBehaviour
{
    public string sampleURL = "https://www.taptap.com/app/70177";
}
