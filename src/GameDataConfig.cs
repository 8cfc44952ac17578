/*
 * Configure hands the inspector-set Android platform to the GameDataManager singleton.
 */
using UnityEngine;

public class GameDataConfig : ConfigBehaviour
{
    public AndroidPlatform androidPlatform;

    public override void Configure()
    {
        Singleton<GameDataManager>.Instance.androidPlatform = androidPlatform;
    }
}
