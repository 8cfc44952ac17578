/*
 * Configure always assigns AndroidConfig to the AdvertisingManager singleton's config, with no
 * platform check. AdvertisingConfigData holds four ad placement ID strings.
 */
using UnityEngine;

public class AdvertisingConfig : ConfigBehaviour
{
    public AdvertisingConfigData AndroidConfig;
    public AdvertisingConfigData IOSConfig;

    public override void Configure()
    {
        Singleton<AdvertisingManager>.Instance.config = AndroidConfig;
    }
}
[System.Serializable]
public class AdvertisingConfigData
{
    public string goldMultipleId;
    public string gemRewardId;
    public string gameOverId;

    public string freeTrialId;
}
