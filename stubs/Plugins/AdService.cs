// Stand-in for the ad network's rewarded-ad service: "plays" an ad for about a second of frames, then reports it watched.
using System;
using System.Collections;
using UnityEngine;

namespace Advertising
{
    public static class AdService
    {
        static AdPlayer player;

        public static void ShowRewardedAd(string adUnitId, Action<bool> onFinished)
        {
            Debug.Log("Ad: showing " + adUnitId);
            if (player == null)
            {
                GameObject go = new GameObject("[AdService]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                player = go.AddComponent<AdPlayer>();
            }
            player.StartCoroutine(Play(adUnitId, onFinished));
        }

        static IEnumerator Play(string adUnitId, Action<bool> onFinished)
        {
            yield return new WaitForSeconds(1);
            Debug.Log("Ad: finished " + adUnitId);
            if (onFinished != null) onFinished(true);
        }
    }

    public class AdPlayer : MonoBehaviour
    {
    }
}
