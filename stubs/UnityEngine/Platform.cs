// 代替 Unity 引擎的平台部分：WWW（HttpClient）、AndroidJavaClass / AndroidJavaObject（app 的 Java 端）、Analytics、IAPButton、Purchaser
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        volatile bool finished;

        public string url { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];

        public WWW(string url) : this(url, null, null)
        {
        }

        // 有 postData 时 POST，否则 GET
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            _ = Fetch(postData, headers);
        }

        public bool isDone
        {
            get { return finished; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public override bool keepWaiting
        {
            get { return !finished; }
        }

        async Task Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null) req.Content = new ByteArrayContent(postData);
                if (headers != null)
                {
                    foreach (var h in headers)
                    {
                        if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                        {
                            req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                }
                using (HttpResponseMessage res = await http.SendAsync(req).ConfigureAwait(false))
                {
                    bytes = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finished = true;
        }
    }

    // app 的 Java 端。支付调用（Pay / pay）不会真的付款：像 UnitySendMessage 一样
    // 给最后一个参数指名的监听对象回 OnPay_Fail("未支付")。其它调用照普通安卓设备回默认值。
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        /// <summary>
        /// The constructor ignores args, and Call and CallStatic only log and answer pay, whereas
        /// Unity creates the Java object and invokes the named Java method.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        /// <summary>
        /// GetStatic gives default(T) for every field but UnityPlayer.currentActivity, whereas
        /// Unity reads the Java static field.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            }
            return default(T);
        }

        void Invoke(string methodName, object[] args)
        {
            Debug.Log("AndroidJava: " + className + "." + methodName);
            if (methodName.Equals("pay", StringComparison.OrdinalIgnoreCase) && args.Length > 0 && args[args.Length - 1] is string listener)
            {
                UnitySendMessage(listener, "OnPay_Fail", "未支付");
            }
        }

        // Java 端的消息在下一帧送到主线程
        static void UnitySendMessage(string objectName, string methodName, string message)
        {
            Engine.Post(() =>
            {
                GameObject go = GameObject.Find(objectName);
                if (go == null) Debug.LogWarning("SendMessage: object " + objectName + " not found!");
                else go.SendMessage(methodName, message);
            });
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Only logs the name and ignores eventData, whereas Unity's CustomEvent sends the event to
        /// the analytics service and returns an AnalyticsResult.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log("Analytics: " + customEventName);
        }
    }
}

namespace UnityEngine.Purchasing
{
    public class IAPButton : MonoBehaviour
    {
        public string productId;
    }
}

namespace CompleteProject
{
    // 计费组件，代码里只用 GetComponent 拿到它
    public class Purchaser : UnityEngine.MonoBehaviour
    {
    }
}
