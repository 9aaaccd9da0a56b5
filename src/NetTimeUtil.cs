/*
 * Keeps a server clock and a set of remote switches as static state that other scripts read. On
 * Start it begins a self-rescheduling fetch of the server time, requests the custom parameter
 * table once, and checks reachability. The server's seconds since 1970 become local time in Now.
 * CheckNewDay compares Now with the saved last login to run the daily resets, month-card expiry
 * and prop refills. The switch fields keep their defaults until a parameter response arrives with
 * result "0", so anything read early in startup sees those defaults.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

public class NetTimeUtil : MonoBehaviour {


    private const string DevelopURL = "http://charge.example:10206";  //测试url
    private const string ReleaseURL = "http://gameservice.example:8000";  //正式url

    private const string SYSTIME = (ReleaseURL + "/game-common-mis/get/json/userttl/heartbeat.do");    //获取网络时间的url

    private const string CUSTOMVALUESERVER = (ReleaseURL+"/game-common-mis/json/gamedefined/getBatchParamValue.do");//请求自定义参数的url

    public const string GIFTCODE = (ReleaseURL + "/game-common-mis/json/giftcode/exchange.do");//兑换码兑换


    /// <summary>
    /// Seconds between time fetches; UpdateTime re-invokes itself with this delay.
    /// </summary>
    private float UpdateInterval = 60.0f;//1分钟刷新一次

    /// <summary>
    /// Raw seconds since 1970 from the last successful time response.
    /// </summary>
    private static long systime;//网络时间

    /// <summary>
    /// Stays default(DateTime) until the first successful time response; CheckNewDay takes it as
    /// today's date.
    /// </summary>
    public static DateTime Now;//服务器时间

    public static bool isBlack = false;

    public static bool doubleBlack = false;

    public static bool autoChangeHero = false;

    public static bool springSale = false;//春节促销

    public static bool redpaperIconShow = true;//红包图标

    public static bool isMayDay = false;//关闭选择电信换皮

    public static int redpaperType = 0;

    public static int CMCCType = 1;




    /// <summary>
    /// Replaced as a whole by the server's paramKVs table; GetChannelParameter reads arbitrary keys
    /// from it.
    /// </summary>
    private static Hashtable paramKVs = new Hashtable();//参数


    void Start()
    {
        UpdateTime();
        StartCoroutine(GetCustomValue());
        CheckNet();
    }

    /// <summary>
    /// 检查网络连接状态，如果没有网络连接，弹出提示框
    /// </summary>
    /// <returns></returns>
    public static bool CheckNet()
    {
        // Any reachability other than NotReachable counts as online, and a false result only shows
        // a message, leaving the caller to decide what to do.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ViewMsg.Open("您没有联网，无法体验所有内容","提示");
            return false;
        }
        return true;
    }

    IEnumerator GetCustomValue()
    {

        //获取自定义参数

        Hashtable table = new Hashtable();

        table["skyAppId"] = 100007;

        table["serverId"] = String.Empty;

        table["key"] = String.Empty;

        table["imsi"] = AndroidInterface.Instance.imsi; //用户IMSI

        table["version"] = AndroidInterface.Instance.version;  // 客户端版本号

        table["channelId"] = AndroidInterface.Instance.channelStr;  // 客户端渠道号



        WWWForm form = new WWWForm();
        // The whole table is sent as one JSON string in the form field msg.
        string sendStr = MiniJSON.jsonEncode(table);
        Debug.Log("sendStr:" + sendStr);
        form.AddField("msg", sendStr);

        WWW respond = new WWW(CUSTOMVALUESERVER, form);


        yield return respond;
        if (
            respond.error
            != null)
        {
            Debug.Log("Err:" + respond.error);
           
        }
        else
        {
            Debug.Log("respond:" + respond.text.Trim());
          
            // Expects a JSON object with a result field, where "0" means success.
            Hashtable dataStr = (Hashtable)MiniJSON.jsonDecode(respond.text.Trim());

            string result = dataStr["result"].ToString();

            if (result .Equals("0"))
            {
            // Each switch below changes only when its key is present, so absent keys keep their
            // earlier or default values; a flag becomes true only for the exact string "1".
            paramKVs = (Hashtable)dataStr["paramKVs"];
            if (paramKVs.ContainsKey("isBlack")){
                isBlack = paramKVs["isBlack"].ToString().Equals("1") ? true : false;
            }

            if (paramKVs.ContainsKey("doubleBlack"))
            {
                doubleBlack = paramKVs["doubleBlack"].ToString().Equals("1") ? true : false;
            }

            if (paramKVs.ContainsKey("autoChangeHero"))
            {
                autoChangeHero = paramKVs["autoChangeHero"].ToString().Equals("1") ? true : false;
            }


            if (paramKVs.ContainsKey("springSale"))
            {
                springSale = paramKVs["springSale"].ToString().Equals("1") ? true : false;
            }

            if (paramKVs.ContainsKey("redpaperType"))
            {
                redpaperType =  int.Parse(paramKVs["redpaperType"].ToString());
            }

            if (paramKVs.ContainsKey("redpaperIconShow"))
            {
                redpaperIconShow = paramKVs["redpaperIconShow"].ToString().Equals("1") ? true : false;
            }

            if (paramKVs.ContainsKey("isMayDay"))
            {
                isMayDay = paramKVs["isMayDay"].ToString().Equals("1") ? true : false;
            }

             if (paramKVs.ContainsKey("CMCCType"))
               {
                 CMCCType = int.Parse(paramKVs["CMCCType"].ToString());
               }

            }
        }
       

        // Runs after both the error and success paths, so a failed request or a missing key passes
        // the default CMCCType of 1.
        AndroidInterface.Instance.SetCMCCType(CMCCType);
    }

    /// <summary>
    /// Returns the integer value of any key in the last fetched table, or 1 when the key is absent
    /// or the table has not arrived yet.
    /// </summary>
    public static int GetChannelParameter(string channel) {
        if (paramKVs.ContainsKey(channel))
        {
            return int.Parse(paramKVs[channel].ToString());
        }
        else {
            return 1;
        }
               
    }

    

    /// <summary>
    /// Starts one fetch and schedules itself again after UpdateInterval, so fetches repeat for the
    /// life of this component; a failed fetch leaves Now unchanged until the next round.
    /// </summary>
    void UpdateTime() {
        StartCoroutine(GetSYSTime());
        Invoke("UpdateTime", UpdateInterval);
    }

    IEnumerator GetSYSTime()
    {



        WWWForm form = new WWWForm();
        form.AddField("skyAppId", 100007);
        form.AddField("serverId", 0);
        form.AddField("playerAccount", 0);
        form.AddField("channelId", AndroidInterface.Instance.channelStr);


        WWW respond = new WWW(SYSTIME, form);

        yield return respond;
        if (
            respond.error
            != null)
        {
            Debug.Log("Err:" + respond.error);
        }
        else
        {
            Debug.Log("respond:" + respond.text.Trim());
            Hashtable dataStr = (Hashtable)MiniJSON.jsonDecode(respond.text.Trim());

            string result = dataStr["result"].ToString();

            if (result.Equals("0"))
            {
                systime = long.Parse(dataStr["systime"].ToString());


                // Converts the epoch to device local time first and then adds the server seconds,
                // so a systime of 86400 gives midnight one day after the epoch, shifted by the
                // device's time zone.
                DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(
                new System.DateTime(1970, 1, 1)); // 当地时区
                DateTime curTime = startTime.AddSeconds(systime);
                Now = curTime;

                Debug.Log("time:" + curTime);
            }
        }
    }

    /// <summary>
    /// Does the once-per-day work when Now falls on a later calendar day than the saved
    /// LastLoginTime. The login time is saved first, so a second call on the same day does nothing.
    /// Next come the sign-in and task resets, then month-card expiry, then SetCardBool, which runs
    /// before DataProp.DailyReset reads the card flags.
    /// </summary>
    public static void CheckNewDay() {
        DateTime nowTime = NetTimeUtil.Now;
        DateTime lastDay = DataHelper.LoadDateTime("LastLoginTime");
        if (isNewDay(lastDay,nowTime))
        {
            DataHelper.Save("LastLoginTime", Now);
            Debug.Log("新的一天");
            DataSign.DailyReset();  //重置签到信息
            DataTask.DailyReset();

            IsNewDay = true;
            // Days from today to expireDay; zero or negative means the card ran out today or
            // earlier.
            int a = DaysBetween(nowTime, DataHelper.LoadDateTime("expireDay"));
            if (a <= 0)
            {
                // A year of 1970 marks "no card", so expiry handling runs once and the saved reset
                // value keeps it from repeating on later days.
                if (DataHelper.LoadDateTime("expireDay").Year != 1970)
                {
                    DataHelper.Save("expireDay", new DateTime(1970, 1, 1));
                    Debug.Log("月卡超过30天或从未购买");
                    DataShop.MonthCardExpire();
                }
                
            }
            DataShop.SetCardBool();
            // With hasMonthCard 1 and hasLifelongCard 1 the amount is 1+1+2=4; with neither card
            // it is 1.
            DataProp.DailyReset(1+ DataHelper.LoadInt("hasMonthCard",0)+ DataHelper.LoadInt("hasLifelongCard",0)*2);
        }
    }

    /// <summary>
    /// Set by CheckNewDay; nothing in this class sets it back to false.
    /// </summary>
    public static bool IsNewDay = false;

    /// <summary>
    /// Compares calendar days only, so any time on a later day counts; a year change is caught by
    /// the first test, and a lastDay in the future returns false.
    /// </summary>
    public static bool isNewDay(DateTime lastDay,DateTime today) {
        return today.Year > lastDay.Year || (today.Year == lastDay.Year && today.DayOfYear > lastDay.DayOfYear);
    }

    /// <summary>  
    /// 计算两个日期相隔多少天  
    /// </summary>  
    public static int DaysBetween(DateTime from,DateTime to)
    {

        // Dropping the time of day counts calendar boundaries: 23:59 to 00:01 on the next day
        // gives 1, and a target on an earlier date gives a negative count.
        DateTime fromDate = new DateTime(from.Year,from.Month,from.Day);

        DateTime toDate = new DateTime(to.Year,to.Month,to.Day);

        int days = toDate.Subtract(fromDate).Days;

        return days;

      
    }
}
