using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardImage : MonoBehaviour
{
	public Text rank;
	/// <summary>
	/// This field hides the inherited Object.name, so img.name is this Text.
	/// </summary>
	public Text name;
	public Text score;
	
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
