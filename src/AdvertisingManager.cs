/*
 * Shows rewarded video ads. AdvertisingManager passes its configured gem reward ad id to a
 * RewardAdManager, which calls Advertising.AdService.ShowRewardedAd and raises OnShowAdsSuccess
 * only when the callback reports the ad finished.
 */
using System;
using UnityEngine;

/// <summary>
/// 广告管理。config 由 AdvertisingConfig 设置；看完激励视频后通过 gemRewardManager 通知。
/// </summary>
public class AdvertisingManager : Singleton<AdvertisingManager>
{
    public AdvertisingConfigData config = new AdvertisingConfigData();
    public RewardAdManager gemRewardManager = new RewardAdManager();

    //看视频得幸运草
    public void ShowGemRewardAd()
    {
        gemRewardManager.ShowAd(config.gemRewardId);
    }
}

/// <summary>
/// 一个激励视频广告位：看完（finished 为 true）时发出 OnShowAdsSuccess。
/// </summary>
public class RewardAdManager
{
    public event Action OnShowAdsSuccess;

    public void ShowAd(string adUnitId)
    {
        Advertising.AdService.ShowRewardedAd(adUnitId, finished =>
        {
            Debug.Log("RewardAd " + adUnitId + " finished:" + finished);
            // An unfinished view is logged but raises nothing; with no subscriber the event is
            // skipped.
            if (finished && OnShowAdsSuccess != null)
            {
                OnShowAdsSuccess();
            }
        });
    }
}
