/*
 * Defines the shapes of the game configuration JSON that LoadGameConfigData reads from the server
 * through JsonUtility. It covers allowed app versions, per-platform download links, share,
 * discussion and revive settings, leaderboards, announcements and match servers. Each announcement
 * carries text per language, and its getters pick the entry for the current I2 language.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Nakama;
using UnityEngine;
using I2.Loc;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

[Serializable]
public class GameConfigData
{
    /// <summary>
    /// LoadGameConfigData stops with an exception when Application.version is not in this list.
    /// </summary>
    public List<string> versions;
    public GameDownloadUrlConfig download_url;
    public GameShareConfig share;
    public List<GameAnnouncementConfig>  announcement;
    public GameDiscussConfig discuss;
    public GameReviveConfig revive;
    public List<GameLeaderboardConfig>  leaderboard;
    public float send_rate;
    public double change_name_gold;
    public double day_get_gem;
    public int day_get_gem_count;
    public List<NakamaConfigData> match_servers;
}

[Serializable]
public class GameDownloadUrlConfig
{
    public string normal;
    public string ios;
    public string android;
}

[Serializable]
public class GameDiscussConfig
{
    public string qq;
    public string discord;
}

[Serializable]
public class GameReviveConfig
{
    public double gold;
}


[Serializable]
public class GameShareConfig
{
    public string url;
    public string message;
    public string subject;
}



[Serializable]
public class GameLeaderboardConfig
{
    public string name;
    public string id;
}


[Serializable] public class GameAnnouncementConfig
{
    public string id;
    /// <summary>
    /// LoadGameConfigData compares this with Application.version, and "*" matches any version.
    /// </summary>
    public string version;
    public List<GameLeaderboardContentConfig> content;

    /// <summary>
    /// Returns desc of the first content entry whose language equals
    /// LocalizationManager.CurrentLanguage, or null when none matches; a null content list throws.
    /// GetURL and GetCopy do the same lookup for url and copy.
    /// </summary>
    public string GetDesc() {
        GameLeaderboardContentConfig gameLeaderboardContentConfig;
        gameLeaderboardContentConfig = content.Find(x => LocalizationManager.CurrentLanguage.Equals(x.language));
        if (gameLeaderboardContentConfig != null)
            return gameLeaderboardContentConfig.desc;
        return null;
    }
    public string GetURL()
    {
        GameLeaderboardContentConfig gameLeaderboardContentConfig;
        gameLeaderboardContentConfig = content.Find(x => LocalizationManager.CurrentLanguage.Equals(x.language));
        if (gameLeaderboardContentConfig != null)
            return gameLeaderboardContentConfig.url;
        return null;
    }
    public string GetCopy()
    {
        GameLeaderboardContentConfig gameLeaderboardContentConfig;
        gameLeaderboardContentConfig = content.Find(x => LocalizationManager.CurrentLanguage.Equals(x.language));
        if (gameLeaderboardContentConfig != null)
            return gameLeaderboardContentConfig.copy;
        return null;
    }
}
[Serializable]
public class GameLeaderboardContentConfig
{
    public string language;
    public string desc;
    public string url;
    public string copy;
}
