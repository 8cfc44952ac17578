/*
 * Keeps the key-value save file cached in memory and in one file under persistentDataPath. Every
 * changed value triggers a full rewrite of the file. The file is JSON scrambled with a repeating
 * XOR key. GetSaveFile reloads it whenever the path or the last-write time differs from the cached
 * values. Cloud copies are the same model as plain UTF-8 JSON. UpdateLastestData merges a
 * downloaded copy by comparing saveTime.
 */
using System;
using System.IO;
using System.Text;
using Google.Protobuf;
using UnityEngine;

/// <summary>
/// 存档文件：内存里一份，persistentDataPath 下一个文件一份（加扰后写入），每次改动就写文件。
/// 云端存档也是这份内容（JSON 的 UTF-8 字节）。
/// </summary>
public static class FileBasedPrefs
{
    private const string SaveFileName = "saveData.txt";
    private const string ScrambleKey = "daboss-FileBasedPrefs-2019";

    private static FileBasedPrefsSaveFileModel _latestData;
    private static string _latestPath;
    /// <summary>
    /// The ticks of the last read or write. A different file time means the file changed outside
    /// this class.
    /// </summary>
    private static long _latestStamp;

    private static string GetSavePath()
    {
        return Path.Combine(Application.persistentDataPath, SaveFileName);
    }

    //文件的修改时间，没有文件为0
    private static long GetFileStamp(string path)
    {
        return File.Exists(path) ? File.GetLastWriteTimeUtc(path).Ticks : 0;
    }

    /// <summary>
    /// 当前的存档（从文件读，文件被换过、删过就重读；没有文件就是空存档）
    /// </summary>
    public static FileBasedPrefsSaveFileModel GetSaveFile()
    {
        string path = GetSavePath();
        // A cached model is reused only while the path and the file time still match.
        if (_latestData == null || _latestPath != path || _latestStamp != GetFileStamp(path))
        {
            _latestPath = path;
            _latestStamp = GetFileStamp(path);
            string json = DataScrambler(GetSaveFileAsJson());
            // A missing or empty file, or JSON that parses to null, gives a new empty model.
            _latestData = string.IsNullOrEmpty(json) ? null : JsonUtility.FromJson<FileBasedPrefsSaveFileModel>(json);
            if (_latestData == null)
            {
                _latestData = new FileBasedPrefsSaveFileModel();
            }
        }
        return _latestData;
    }

    private static void WriteSaveFile()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        // Writing goes through GetSaveFile, so a file changed outside this class is reloaded
        // before it is overwritten.
        FileBasedPrefsSaveFileModel data = GetSaveFile();
        File.WriteAllText(_latestPath, DataScrambler(JsonUtility.ToJson(data)));
        // The stamp is refreshed after the write, so this class's own write does not cause a
        // reload.
        _latestStamp = GetFileStamp(_latestPath);
    }

    public static void SetValue(string key, object value)
    {
        // The file is rewritten only when SetValueForKey returns true.
        if (GetSaveFile().SetValueForKey(key, value))
        {
            WriteSaveFile();
        }
    }

    public static T GetValue<T>(string key, T def)
    {
        object value = GetSaveFile().GetValueFromKey(key, def);
        // A stored value of another type returns def.
        return value is T ? (T)value : def;
    }

    /// <summary>
    /// 记下游戏存档的时间（C_SaveLoad 存完档调用）
    /// </summary>
    public static void StampSaveTime()
    {
        GetSaveFile().saveTime = DateTime.UtcNow.Ticks;
        WriteSaveFile();
    }

    /// <summary>
    /// 文件原文（加扰过的），没有存档文件时为空字符串
    /// </summary>
    public static string GetSaveFileAsJson()
    {
        string path = GetSavePath();
        return File.Exists(path) ? File.ReadAllText(path) : "";
    }

    /// <summary>
    /// 与固定密钥逐字符异或，再做一次就还原
    /// </summary>
    public static string DataScrambler(string data)
    {
        if (string.IsNullOrEmpty(data)) return data;
        StringBuilder sb = new StringBuilder(data.Length);
        for (int i = 0; i < data.Length; i++)
        {
            // XOR with the repeating key is its own inverse, so the same call both scrambles and
            // unscrambles.
            sb.Append((char)(data[i] ^ ScrambleKey[i % ScrambleKey.Length]));
        }
        return sb.ToString();
    }

    public static ByteString GetSaveFileAsJsonToByteString(FileBasedPrefsSaveFileModel model)
    {
        // Cloud bytes are the unscrambled JSON.
        return ByteString.CopyFromUtf8(JsonUtility.ToJson(model));
    }

    public static FileBasedPrefsSaveFileModel ByteStringToFileBasedPrefsSaveFileModel(ByteString data)
    {
        return JsonUtility.FromJson<FileBasedPrefsSaveFileModel>(data.ToStringUtf8());
    }

    /// <summary>
    /// 用云端存档（JSON）更新本地：null 保留本地；本地没存过游戏或云端存得更晚时，云端替换本地
    /// </summary>
    public static void UpdateLastestData(string json)
    {
        // An empty or null download keeps the local data as it is.
        if (string.IsNullOrEmpty(json)) return;
        FileBasedPrefsSaveFileModel cloud = JsonUtility.FromJson<FileBasedPrefsSaveFileModel>(json);
        FileBasedPrefsSaveFileModel local = GetSaveFile();
        Debug.Log("UpdateLastestData local:" + local.saveTime + " cloud:" + cloud.saveTime);
        // The cloud copy wins if nothing was ever saved locally or its saveTime is later. Equal
        // times keep the local copy.
        if (local.saveTime == 0 || cloud.saveTime > local.saveTime)
        {
            _latestData = cloud;
            WriteSaveFile();
        }
    }
}
