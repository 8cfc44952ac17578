/// <summary>
/// 游戏的键值存档，存在 FileBasedPrefs 的存档文件里（随云端存档一起上传）。
/// </summary>
public static class SavePrefsManager
{
    /// <summary>
    /// Each setter hands the typed value straight to FileBasedPrefs.SetValue, and the getters
    /// mirror them with GetValue.
    /// </summary>
    public static void SetInt(string key, int value)
    {
        FileBasedPrefs.SetValue(key, value);
    }

    /// <summary>
    /// Callers that skip the default get 0 here, an empty string from GetString and false from
    /// GetBool.
    /// </summary>
    public static int GetInt(string key, int defaultValue = 0)
    {
        return FileBasedPrefs.GetValue(key, defaultValue);
    }

    public static void SetString(string key, string value)
    {
        FileBasedPrefs.SetValue(key, value);
    }

    public static string GetString(string key, string defaultValue = "")
    {
        return FileBasedPrefs.GetValue(key, defaultValue);
    }

    public static void SetBool(string key, bool value)
    {
        FileBasedPrefs.SetValue(key, value);
    }

    public static bool GetBool(string key, bool defaultValue = false)
    {
        return FileBasedPrefs.GetValue(key, defaultValue);
    }
}
