// Stand-in for the phone and the network under the Unity engine: AndroidJavaClass and
// AndroidJavaObject answer the Java methods the game calls with plain values (billing's Buy always
// answers unpaid through UnitySendMessage to "Native"), and WWW and WWWForm make real HTTP requests
// with .NET's HttpClient, which honours the http_proxy setting (UnityWebRequest is only a name the
// game's usings need).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(className + ".currentActivity");
            throw new UnityException("java.lang.NoSuchFieldError: " + fieldName);
        }

        public void Call(string methodName, params object[] args) { Answer(methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            object r = Answer(methodName, args);
            return r == null ? default(T) : (T)Convert.ChangeType(r, typeof(T));
        }

        /// <summary>The phone's answers: an Android channel build with SDK pay, whose billing answers unpaid.</summary>
        static object Answer(string method, object[] args)
        {
            switch (method)
            {
                case "getUmengChannel": return "empty";
                case "getIMSI": return "460000000000000";
                case "getDeviceId": return "stand-in-device";
                case "getVersionName": return "1.0.0";
                case "getAboutMsg": return "版本 1.0.0";
                case "isMusciOn": return -1;
                case "GetSimType": return -1;
                case "SupportSDKPay": return true;
                case "UseSDKExit": return false;
                case "Vibrate": Debug.Log("[phone] vibrate " + args[0] + " ms"); return true;
                case "Buy":
                    string pid = MiniJson.Field((string)args[0], "pid");
                    Debug.Log("[phone] billing asked to charge " + pid);
                    Engine.UnitySendMessage("Native", "BuyCallback", "{\"pid\":\"" + pid + "\",\"state\":1,\"msg\":\"支付失败\"}");
                    return true;
                case "ExitGame": Application.Quit(); return null;
                case "Init": return 0;
                default: return null;
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>Reads one string field of a flat JSON object; enough for the billing request.</summary>
    internal static class MiniJson
    {
        internal static string Field(string json, string key)
        {
            using var doc = System.Text.Json.JsonDocument.Parse(json);
            return doc.RootElement.TryGetProperty(key, out var v) ? v.ToString() : string.Empty;
        }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        internal HttpContent Content() { return new FormUrlEncodedContent(fields); }
    }

    /// <summary>A coroutine that yields it resumes on the next frame with the answer in hand.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<(string text, string error)> request;

        public WWW(string url) { request = Send(new HttpRequestMessage(HttpMethod.Get, url)); }

        public WWW(string url, WWWForm form)
        {
            request = Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = form.Content() });
        }

        static async Task<(string, string)> Send(HttpRequestMessage message)
        {
            try
            {
                using HttpResponseMessage r = await client.SendAsync(message).ConfigureAwait(false);
                string body = await r.Content.ReadAsStringAsync().ConfigureAwait(false);
                return r.IsSuccessStatusCode ? (body, null) : (body, ((int)r.StatusCode) + " " + r.ReasonPhrase);
            }
            catch (Exception e)
            {
                return (string.Empty, e.GetBaseException().Message);
            }
        }

        public bool isDone
        {
            get
            {
                request.Wait();
                return true;
            }
        }

        public string text { get { return isDone ? request.Result.text : null; } }
        public string error { get { return isDone ? request.Result.error : null; } }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>Named by the game's usings only.</summary>
    public class UnityWebRequest { }
}
