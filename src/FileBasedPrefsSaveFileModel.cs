/*
 * Holds saved prefs as three typed key-value lists (string, int, bool) plus a save timestamp.
 * Reads check the int list first, then strings, then bools, and return the first match or the
 * given default. Writes pick a list by the value's runtime type and report whether anything
 * changed. The lists are separate, so writing a key with a new type adds a second entry and leaves
 * the old one in place.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 存档文件的内容：按类型分开的键值列表，加上游戏存档的时间（云端比较新旧用）。
/// </summary>
[Serializable]
public class FileBasedPrefsSaveFileModel
{
    //C_SaveLoad 存档时记下的时间（DateTime.UtcNow.Ticks），0 表示还没有存过游戏
    public long saveTime;
    public List<StringItem> StringData = new List<StringItem>();
    public List<IntItem> IntData = new List<IntItem>();
    public List<BoolItem> BoolData = new List<BoolItem>();

    [Serializable]
    public class StringItem
    {
        public string Key;
        public string Value;
    }

    [Serializable]
    public class IntItem
    {
        public string Key;
        public int Value;
    }

    [Serializable]
    public class BoolItem
    {
        public string Key;
        public bool Value;
    }

    /// <summary>
    /// 找不到这个键就返回 def
    /// </summary>
    public object GetValueFromKey(string key, object def)
    {
        // Each Find is a linear scan, so lookup cost grows with the number of saved keys.
        IntItem i = IntData.Find(x => x.Key == key);
        if (i != null) return i.Value;
        StringItem s = StringData.Find(x => x.Key == key);
        if (s != null) return s.Value;
        BoolItem b = BoolData.Find(x => x.Key == key);
        if (b != null) return b.Value;
        return def;
    }

    /// <summary>
    /// 按值的类型（int、string、bool）存入，值有变化才返回 true
    /// </summary>
    public bool SetValueForKey(string key, object value)
    {
        // Anything that is not an int or a bool takes the string branch. A null value is stored as
        // a null string, and any other type throws at the string cast.
        if (value is int)
        {
            IntItem i = IntData.Find(x => x.Key == key);
            // A new key is appended and counts as a change, so the method returns true.
            if (i == null) IntData.Add(new IntItem { Key = key, Value = (int)value });
            else if (i.Value == (int)value) return false;
            else i.Value = (int)value;
        }
        else if (value is bool)
        {
            BoolItem b = BoolData.Find(x => x.Key == key);
            if (b == null) BoolData.Add(new BoolItem { Key = key, Value = (bool)value });
            else if (b.Value == (bool)value) return false;
            else b.Value = (bool)value;
        }
        else
        {
            StringItem s = StringData.Find(x => x.Key == key);
            if (s == null) StringData.Add(new StringItem { Key = key, Value = (string)value });
            else if (s.Value == (string)value) return false;
            else s.Value = (string)value;
        }
        return true;
    }
}
