// 代替 Unity 引擎的杂项：Debug、Application、SystemInfo、Screen、PlayerPrefs（JSON 文件）、JsonUtility（Newtonsoft）、特性
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            // Warnings, errors and exceptions all go to standard output as ordinary lines with a
            // text prefix, rather than being logged with their own log type as in Unity.
            Log("WARN: " + message);
        }

        public static void LogError(object message)
        {
            Log("ERROR: " + message);
        }

        public static void LogException(Exception exception)
        {
            Log("ERROR: " + exception);
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    // 设置来自环境变量，测试和第二台"设备"可以不同
    public static class Application
    {
        static string Env(string name, string def)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? def : v;
        }

        public static RuntimePlatform platform
        {
            // Always Android, whatever the host, where Unity reports the platform actually
            // running.
            get { return RuntimePlatform.Android; }
        }

        public static string version
        {
            get { return Env("GAME_VERSION", "1.0.0"); }
        }

        public static string persistentDataPath
        {
            get
            {
                string p = Env("GAME_DATA_DIR", Path.Combine(Directory.GetCurrentDirectory(), "GameData"));
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static void OpenURL(string url)
        {
            // Only logs the address and opens nothing, unlike Unity, which hands it to the
            // system's browser or handler.
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.QuitRequested = true;
        }

        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(name, null);
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                string v = Environment.GetEnvironmentVariable("GAME_DEVICE_ID");
                return string.IsNullOrEmpty(v) ? "device-0001" : v;
            }
        }
    }

    public static class Screen
    {
        public static int width
        {
            // A fixed portrait size of 1080 by 1920 whatever the host, where Unity reports the
            // real screen or window size.
            get { return 1080; }
        }

        public static int height
        {
            get { return 1920; }
        }
    }

    // 存在 persistentDataPath/PlayerPrefs.json，每次 Set 都写文件
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static readonly object gate = new object();
        static Store store;
        static string storePath;

        static Store Data
        {
            get
            {
                string p = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (p != storePath)
                {
                    storePath = p;
                    store = null;
                    try
                    {
                        if (File.Exists(p)) store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(p));
                    }
                    catch (Exception ex)
                    {
                        Debug.LogWarning("PlayerPrefs: " + ex.Message);
                    }
                    if (store == null) store = new Store();
                }
                return store;
            }
        }

        // 一个键只有一种类型
        static void Set<T>(Func<Store, Dictionary<string, T>> pick, string key, T value)
        {
            lock (gate)
            {
                Store s = Data;
                s.ints.Remove(key);
                s.floats.Remove(key);
                s.strings.Remove(key);
                pick(s)[key] = value;
                // Unity writes prefs to disk only on Save or when the application quits, while
                // here every set and every delete rewrites the whole file at once.
                Save();
            }
        }

        static T Get<T>(Func<Store, Dictionary<string, T>> pick, string key, T def)
        {
            lock (gate)
            {
                return pick(Data).TryGetValue(key, out T v) ? v : def;
            }
        }

        public static void SetInt(string key, int value) { Set(s => s.ints, key, value); }
        public static void SetFloat(string key, float value) { Set(s => s.floats, key, value); }
        public static void SetString(string key, string value) { Set(s => s.strings, key, value ?? ""); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(s => s.ints, key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(s => s.floats, key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(s => s.strings, key, defaultValue); }

        public static bool HasKey(string key)
        {
            lock (gate)
            {
                Store s = Data;
                return s.ints.ContainsKey(key) || s.floats.ContainsKey(key) || s.strings.ContainsKey(key);
            }
        }

        public static void DeleteKey(string key)
        {
            lock (gate)
            {
                Store s = Data;
                s.ints.Remove(key);
                s.floats.Remove(key);
                s.strings.Remove(key);
                Save();
            }
        }

        public static void Save()
        {
            lock (gate)
            {
                Store s = Data;
                File.WriteAllText(storePath, JsonConvert.SerializeObject(s, Formatting.Indented));
            }
        }
    }

    // Unity 的规则：public 字段和 [SerializeField] 私有字段，不管属性；字符串 null 写成 ""
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityFieldResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            return JsonConvert.DeserializeObject(json, type, settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        }

        class UnityFieldResolver : DefaultContractResolver
        {
            // 能序列化的字段类型：基本类型、枚举、字符串、引擎的结构体、[Serializable] 类，以及它们的数组 / List
            static bool CanSerialize(Type t)
            {
                if (t.IsArray) return t.GetArrayRank() == 1 && CanSerialize(t.GetElementType());
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return CanSerialize(t.GetGenericArguments()[0]);
                if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
                if (typeof(Object).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
                if (t.Namespace == "UnityEngine") return t.IsValueType;
                return t.IsDefined(typeof(SerializableAttribute), false);
            }

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var list = new List<MemberInfo>();
                for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                        if (CanSerialize(f.FieldType)) list.Add(f);
                    }
                }
                return list;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = true;
                p.Writable = true;
                p.Ignored = false;
                if (p.PropertyType == typeof(string)) p.ValueProvider = new EmptyForNull(p.ValueProvider);
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract c = base.CreateObjectContract(objectType);
                // 没有无参构造函数的类也能读出来（不跑构造函数，和引擎一样）
                if (!objectType.IsValueType && objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                {
                    c.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                    c.DefaultCreatorNonPublic = false;
                }
                if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(objectType))
                {
                    c.OnSerializingCallbacks.Add((o, ctx) => ((ISerializationCallbackReceiver)o).OnBeforeSerialize());
                    c.OnDeserializedCallbacks.Add((o, ctx) => ((ISerializationCallbackReceiver)o).OnAfterDeserialize());
                }
                return c;
            }
        }

        class EmptyForNull : IValueProvider
        {
            readonly IValueProvider inner;

            public EmptyForNull(IValueProvider inner)
            {
                this.inner = inner;
            }

            public void SetValue(object target, object value)
            {
                inner.SetValue(target, value);
            }

            public object GetValue(object target)
            {
                return inner.GetValue(target) ?? "";
            }
        }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }
}
