/*
 * Fetches leaderboard records from a Nakama server and rebuilds a list of row prefabs for each
 * configured leaderboard. A single name ties together three things: the config entry that supplies
 * the server ID, the UILeaderboardData entry whose rows are redrawn, and the argument given to
 * changeType or UpdateData.
 */
using Nakama;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardController : MonoBehaviour
{
    public List<UILeaderboardData> allLeaderboardList = new List<UILeaderboardData>();

    public Color myColor;

    void OnEnable()
    {
        //进入体验榜
        UpdateData("com.miraLin.daboss.PHBScore");
    }

    public void changeType(string name)
    {
        UpdateData(name); 
    }

    public async void UpdateData(string name)
    {
        Debug.Log(name);
        GameLeaderboardConfig cf = Singleton<GameDataManager>.Instance.gameConfig.leaderboard.Find(x => x.name.Equals(name));
        // Requests at most 100 records, with no owner filter, expiry or cursor, so only the first
        // page is shown.
        var result = await Singleton<NakamaManager>.Instance.Client.ListLeaderboardRecordsAsync(Singleton<NakamaManager>.Instance.Session, cf.id, null, null, 100, null);
        Debug.Log("result.Records:" + result.Records.Count());
        // If no UILeaderboardData has this name, the fetched records are discarded.
        UILeaderboardData data = allLeaderboardList.Find(x => name.Equals(x.name));
        if (data != null)
        {
            // 更新数据
            data.records = result.Records.ToList();
            UpdateUI(data);
        }
    }

    /// <summary>
    /// 更新排行榜UI
    /// </summary>
    /// <param name="data"></param>
    public void UpdateUI(UILeaderboardData data)
    {
        // The old rows are destroyed only at the end of the frame, so the new rows sit beside them
        // until then.
        data.rankListTransform.Clear();
        foreach (var record in data.records)
        {
            LeaderBoardImage img = Instantiate(data.textPrefab, Vector3.zero, Quaternion.identity, data.rankListTransform);
            img.rank.text = record.Rank;
            img.name.text = record.Username;
            img.score.text = record.Score;
            
            if (Singleton<GameDataManager>.Instance.IsMine(record.OwnerId))
            {
                img.rank.color = myColor;
                img.name.color = myColor;
                img.score.color = myColor;
            }
        }
    }
}

[System.Serializable]
public class UILeaderboardData
{
    public string name;
    public LeaderBoardImage textPrefab;
    public Transform rankListTransform;
    public List<IApiLeaderboardRecord> records;
}
