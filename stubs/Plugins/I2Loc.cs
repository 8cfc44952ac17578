// Stand-in for I2 Localization (I2.Loc): terms read from Resources/Languages.tsv (Key, then one column per language).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static readonly List<string> languages = new List<string>();
        static readonly Dictionary<string, string[]> terms = new Dictionary<string, string[]>();
        static readonly Dictionary<string, string> codes = new Dictionary<string, string> { { "Chinese", "zh-CN" }, { "English", "en" } };
        static string current = "Chinese";

        static LocalizationManager()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Languages.tsv");
            if (!File.Exists(path))
            {
                Debug.LogWarning("I2: no language table at " + path);
                return;
            }
            string[] lines = File.ReadAllLines(path);
            if (lines.Length == 0) return;
            string[] head = lines[0].Split('\t');
            for (int i = 1; i < head.Length; i++)
                languages.Add(head[i].Trim());
            for (int n = 1; n < lines.Length; n++)
            {
                if (lines[n].Length == 0) continue;
                // 文件里的 \n 表示换行
                string[] cols = lines[n].Replace("\\n", "\n").Split('\t');
                terms[I2Utils.GetValidTermName(cols[0]).Trim()] = cols;
            }
        }

        public static string CurrentLanguage
        {
            get { return current; }
            set
            {
                if (HasLanguage(value)) current = value;
                else Debug.LogWarning("I2: no language " + value);
            }
        }

        public static string CurrentLanguageCode
        {
            get
            {
                string code;
                return codes.TryGetValue(current, out code) ? code : current;
            }
        }

        public static bool HasLanguage(string language)
        {
            return !string.IsNullOrEmpty(language) && languages.Contains(language);
        }

        public static bool TryGetTranslation(string term, out string translation)
        {
            translation = null;
            string[] cols;
            int col = languages.IndexOf(current) + 1;
            if (term == null || col == 0 || !terms.TryGetValue(term, out cols) || col >= cols.Length || cols[col].Length == 0)
                return false;
            translation = cols[col];
            return true;
        }
    }

    public static class I2Utils
    {
        // 词条名不能含制表符和换行（表格的分隔符）
        public static string GetValidTermName(string term)
        {
            if (term == null) return "";
            return term.Replace("\t", "").Replace("\r", "").Replace("\n", "");
        }
    }
}
