/*
 * Bridges the game to its Android host activity. Awake stores the instance and runs Init, which
 * gets the current activity through UnityPlayer, then reads the channel, IMSI, version, about
 * text, SIM type and SDK-pay support from it, and starts Umeng analytics along the way. Each
 * bridge call is guarded by the platform check, and most are also guarded by the inited flag; a
 * call that is skipped or throws falls back to a default value. Purchases run from Buy through
 * Pay, which sends a JSON request to the activity and blocks UI events until BuyCallback or a
 * five-second timer re-enables them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using System.Collections.Generic;
using System;

public class AndroidInterface : MonoBehaviour
{
    /// <summary>
    /// Set by the latest Awake; it is static, like channel, jc, jo and isSupportSDKPay, so a second
    /// instance would share and overwrite them.
    /// </summary>
    static AndroidInterface instance;

    public static AndroidInterface Instance {
        get {
            return instance;
        }
    }

    public enum Channel
    {
        test,
        none,
        empty,
        mmbilling,
        egame,
        unicom,
        gamebase,
        blackwhite,
        qihoo360,
        xiaomi,
        m4399,
        uc,
        vivo,
        oppo,
        ali,
        baidu_91,
        baidu_duoku,
        baidu_shouzhu,
        baidu_tieba,
        huawei,
        jinli,
        jinli_aoruan,
        zimon_kupai,
        lenovo_leshangdian,
        meizu,
        tencent_yingyongbao,
        tencent_liulanqi,
        tencent_guanjia,
        wandoujia,
        youku,

    }



    /// <summary>
    /// Stays none unless Init finds that the channel string is exactly an enum member name; the
    /// default channelStr "empty" parses to Channel.empty when the bridge is unavailable.
    /// </summary>
    static Channel channel = Channel.none;
    private static AndroidJavaClass jc;
    private static AndroidJavaObject jo;
    /// <summary>
    /// True only when both the UnityPlayer class and its currentActivity were obtained; while it is
    /// false the getter methods return their defaults without calling into Java.
    /// </summary>
    private bool inited = false;
    public enum SimType
    {
        None,
        ChianMobile,
        ChinaTelecom,
        ChinaUnicom,
    }
    public string imsi = string.Empty;
    public string channelStr = "empty";
    public string version = "1.0.0";
    public string aboutMsg = string.Empty;

    static bool isSupportSDKPay = false;

    public SimType simType = SimType.None;



    void Awake()
    {
        instance = this;
        Init();
    }



    private void Init()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                if (jc == null)
                {
                    Debug.LogError("Create java class instance error!");
                    return;
                }

                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                if (jo == null)
                {
                    Debug.LogError("Get currentActivity Error");
                    return;
                }

                inited = true;
            }
            catch (UnityException ex)
            {
                Debug.LogError("Inited error! ex:" + ex.Message);
                inited = false;
            }

        }
        // The channel is read first because Umeng is started with it; off Android, or when the
        // bridge failed, it keeps the field default "empty".
        channelStr = getUmengChannel();

        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", channelStr);
        Umeng.Analytics.SetLogEnabled(false);

        // Signs in with the device id, or with "unknow_device_id" when the bridge is unavailable;
        // ExitCallFromAndroid signs this profile off.
        Umeng.GA.ProfileSignIn(getDeviceId());

        // IsDefined on a name is case-sensitive, so the Parse below cannot fail; an unknown or
        // differently cased name leaves channel at none.
        if (Enum.IsDefined(typeof(Channel), channelStr))
        {
            channel = (Channel)Enum.Parse(typeof(Channel), channelStr);

        }

        // Cached here once; GetPayType and Buy read this value and never query the activity again.
        isSupportSDKPay = SupportSDKPay();

        imsi = getIMSI();
        version = getVersionName();
        aboutMsg = getAboutMsg();
        simType = GetSimType();

        Debug.Log("version:" + version + " channelStr:" + channelStr + " isSupportSDKPay:"
         + isSupportSDKPay + "  simType:" + simType + "   imsi:" + imsi);
    }


    /// <summary>
    /// Forwards the type to the activity's PayChannel only for a single Channel value; every other
    /// channel, and any non-Android platform, ignores the call.
    /// </summary>
    public void SetCMCCType(int type)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (channel == Channel.huawei)
            {
                try
                {
                    jo.Call("PayChannel", type);
                }
                catch (UnityException ex)
                {
                    Debug.Log("Call PayChannel() Error! " + ex.Message);
                }
            }
        }
    }


    /// <summary>
    /// Returns the activity's own result, or false when the bridge is not inited, the platform is
    /// not Android, or the call throws.
    /// </summary>
    public bool Vibrate(long ms)
    {
        Debug.Log("Vibrate() Call");
        bool ret = false;
        if (!inited)
        {
            return false;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ret = jo.Call<bool>("Vibrate", ms);
            }
            catch (UnityException ex)
            {
                Debug.Log("Call SetVibrate() Error! " + ex.Message);
            }
        }

        return ret;
    }


    /// <summary>
    /// On success this also overwrites the channelStr field; on any fallback it returns the field
    /// unchanged.
    /// </summary>
    string getUmengChannel()
    {
        if (!inited)
        {
            return channelStr;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                channelStr = jo.Call<string>("getUmengChannel");
            }
            catch (UnityException ex)
            {
                Debug.Log("Call getUmengChannel() Error! " + ex.Message);
            }
        }

        return channelStr;
    }


    /// <summary>
    /// Like the other getters below, returns a fixed default ("imsi" here) unless the activity call
    /// succeeds.
    /// </summary>
    string getIMSI()
    {
        string ret = "imsi";

        if (!inited)
        {
            return ret;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ret = jo.Call<string>("getIMSI");
            }
            catch (UnityException ex)
            {
                Debug.Log("Call getDeviceId() Error! " + ex.Message);
            }
        }

        return ret;
    }
    string getDeviceId()
    {
        string ret = "unknow_device_id";

        if (!inited)
        {
            return ret;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ret = jo.Call<string>("getDeviceId");
            }
            catch (UnityException ex)
            {
                Debug.Log("Call getDeviceId() Error! " + ex.Message);
            }
        }

        return ret;
    }
    string getVersionName()
    {
        string ret = "1.0.0";

        if (!inited)
        {
            return ret;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ret = jo.Call<string>("getVersionName");
            }
            catch (UnityException ex)
            {
                Debug.Log("Call getVersionName() Error! " + ex.Message);
            }
        }

        return ret;
    }
    string getAboutMsg()
    {
        string ret = string.Empty;

        if (!inited)
        {
            return ret;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ret = jo.Call<string>("getAboutMsg");
            }
            catch (UnityException ex)
            {
                Debug.Log("Call getAboutMsg() Error! " + ex.Message);
            }
        }

        return ret;
    }


    /// <summary>
    /// Returns 0 without SDK pay; otherwise returns the per-channel parameter that NetTimeUtil
    /// looks up by the enum member name, the same value Buy(pid, id, func) branches on.
    /// </summary>
    public int GetPayType()
    {
        int ret = 0;
        if (isSupportSDKPay)
        {
            ret = NetTimeUtil.GetChannelParameter(channel.ToString());
        }

        return ret;
    }



    public bool ISOperatorChannel()
    {
        if (channel == Channel.egame || channel==Channel.gamebase||channel==Channel.unicom )
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Either test is enough, so a device can qualify by its SIM alone on any channel, or by the
    /// channel when no SIM type was detected.
    /// </summary>
    public bool ISUnicom()
    {
        if (channel == Channel.unicom|| simType == SimType.ChinaUnicom)
        {
            return true;
        }
        return false;
    }

    public bool ISEgame()
    {
        return channel == Channel.egame;
    }

    /// <summary>
    /// Skips the channel lookup and passes the caller's choice of third-party payment straight to
    /// Pay.
    /// </summary>
    public void Buy( string pid,bool isThirdPay )
    {
        Pay( pid, isThirdPay );
    }

    /// <summary>
    /// With SDK pay, channel parameter 2 opens the pay box, which is the only path that uses id and
    /// func; 0 calls Pay with isThirdPay false, 1 calls it with true, and any other value does
    /// nothing. Without SDK pay it always calls Pay with false.
    /// </summary>
    public void Buy(  string pid,int id , UnityAction func = null)
    {
        if (isSupportSDKPay)
        {
            int i = NetTimeUtil.GetChannelParameter(channel.ToString()) ;
            if (i == 2)
            {
                
                ViewPayBox.Open(pid, id, func);
            }
            else if (i == 0)
            {
                Pay(pid, false);
            }
            else if (i == 1)
            {
                Pay(pid, true);
            }

        }
        else
        {
            Pay(pid, false);
        }
    }


    /// <summary>
    /// An unknown pid returns before any UI is locked or any event is logged. On Android the item
    /// goes to the activity's Buy as JSON; elsewhere BuySuccess runs after one realtime second, so
    /// purchases complete outside the device.
    /// </summary>
    void Pay( string pid , bool isThirdPay )
    {
        ShopItem item = DataShop.GetShopItem(pid);
        
        if (item == null)
        {
            return;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                // Type and price are sent as strings by concatenating with string.Empty, while
                // debug stays the integer 1; callback_object "Native" and callback_method
                // "BuyCallback" tell the activity where to report the result, and BuyCallback
                // below has that method name.
                Hashtable ht = new Hashtable();
                ht["type"] = string.Empty + (int)item.type;
                ht["name"] = item.name;
                ht["des"] = item.des;
                ht["price"] = string.Empty+item.price;
                ht["pid"] = pid;
                ht["callback_object"] = "Native";
                ht["callback_method"] = "BuyCallback";
                ht["isThird"] =  isThirdPay==true?"1":"0";
                ht["debug"] = 1;

                string json = MiniJSON.jsonEncode(ht);

               bool ret= jo.Call<bool>("Buy", json);

                Debug.Log("json:" + json +" ret:" + ret);
                
            }
            catch (UnityException ex)
            {
                Debug.Log("Call Buy() Error! " + ex.Message);
            }
        }
        else
        {
            CoroutineRunner.StartCoroutineRunner(CallbackTest(item.pid, 1));
        }
        // UI input stays blocked until BuyCallback or BuySuccess re-enables it, or at the latest
        // five realtime seconds later through DelayEnableUIEvent, so a callback that never arrives
        // still unlocks the UI.
        ViewRoot.SetUIEventEnable(false);
        StartCoroutine(DelayEnableUIEvent());

        // State 0 records the attempt; BuySuccess logs 1, and BuyCallback logs 2 or 3 on failure.
        UmengAnalyze(item.pid, 0);

    }


    /// <summary>
    /// WaitForSecondsRealtime keeps counting while Time.timeScale is zero, for example when the
    /// game is paused.
    /// </summary>
    IEnumerator DelayEnableUIEvent()
    {
        yield return new WaitForSecondsRealtime(5 );
        ViewRoot.SetUIEventEnable(true);
    }

    IEnumerator CallbackTest(string pid, float delay )
    {
        yield return new WaitForSecondsRealtime(delay);
        BuySuccess(pid);

    }


    /// <summary>
    /// Maps a product id to a fixed event name, or to "know_pid_" plus the id when it is unmapped
    /// (pid "X" gives "know_pid_X"), and sends the state as the event value string; for example,
    /// Diamond2 with state 1 sends "gem180" with "1".
    /// </summary>
    void UmengAnalyze(string pid,int state) 
    {
        string id = "know_pid_" + pid;

        switch (pid)
        {
            case "DDXZ.And.V1.Diamond1":
                id = "gem60";
            break;
            case "DDXZ.And.V1.Diamond2":
                id = "gem180";
                break;
            case "DDXZ.And.V1.Diamond3":
                id = "gem400";
                break;
            case "DDXZ.And.V1.Energy1":
                id = "physical_package";
                break;
            case "DDXZ.And.V1.UniqueSkill1":
                id = "invincible_strokes";
                break;
            case "DDXZ.And.V1.GiftPack2":
                id = "summoner_package";
                break;
            case "DDXZ.And.V1.GiftPack3":
                id = "clearance_package"; 
                break;
            case "DDXZ.And.V1.GiftPack4":
                id = "prop_package"; 
                break;
            case "DDXZ.And.V1.GiftPack5":
                id = "novice_package"; 
                break;
            case "DDXZ.And.V1.GiftPack6":
                id =  "preferential_package";
                break;

             case "DDXZ.And.V1.GiftPack1":
                id = "resurrection_package"; 
                break;
            
              case "DDXZ.And.V1.Role1":
                id = "zhuguli_package"; 
                break;

              case "DDXZ.And.V1.Role2":
                id = "laidi_package"; 
                break;

              case "DDXZ.And.V1.Role3":
                id = "hanfeng_package"; 
                break;

              case "DDXZ.And.V1.Role4":
                id = "lanbo_package"; 
                break;

              case "DDXZ.And.V1.FullProp1":
                id = "Props_to_a_full_level"; 
                break;

              case "DDXZ.And.V1.FullLevel1":
                id = "advance_to_a_full_level"; 
                break;
              
              case "DDXZ.And.V1.FullLevel2":
                id = "full_level"; 
                break;
              
              case "DDXZ.And.V1.Build":
                id = "battle_package"; 
                break;
        }

        Umeng.Analytics.Event (id, string.Empty + state);



    }

    /// <summary>
    /// Returns -1 when the bridge is not inited, the platform is not Android, or the call throws;
    /// otherwise returns the activity's integer.
    /// </summary>
    public int isMusicOn()
    {
        Debug.Log("isMusicOn() Call");
        int ret = -1;
        if (!inited)
        {
            return -1;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ret = jo.Call<int>("isMusciOn");
            }
            catch (UnityException ex)
            {
                Debug.Log("Call isMusciOn() Error! " + ex.Message);
            }
        }

        return ret;
    }

    /// <summary>
    /// Like GamePause and SDKExit, this returns true only when the void activity call completed
    /// without throwing, not based on any answer from Java.
    /// </summary>
    public bool MoreGame()
    {
        Debug.Log("MoreGame() Call");
        bool ret = false;

        if (!inited)
        {
            return ret;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                jo.Call("MoreGame");
                ret = true;
            }
            catch (UnityException ex)
            {
                Debug.Log("Call MoreGame() Error! " + ex.Message);
            }
        }
        return ret;
    }

    public bool GamePause()
    {
        Debug.Log("GamePause() Call");
        bool ret = false;

        if (!inited)
        {
            return ret;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                jo.Call("GamePause");
                ret = true;
            }
            catch (UnityException ex)
            {
                Debug.Log("Call GamePause() Error! " + ex.Message);
            }
        }
        return ret;
    }

    /// <summary>
    /// Unlike SDKExit, this returns the activity's own boolean answer, and false on any fallback.
    /// </summary>
    public bool UseSDKExit()
    {
        Debug.Log("UseSDKExit() Call");
        bool ret = false;

        if (!inited)
        {
            return ret;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ret = jo.Call<bool>("UseSDKExit");
            }
            catch (UnityException ex)
            {
                Debug.Log("Call UseSDKExit() Error! " + ex.Message);
            }
        }
        

        return ret;
    }

    public bool SDKExit()
    {
        Debug.Log("SDKExit() Call");
        bool ret = false;

        if (!inited)
        {
            return ret;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                jo.Call("SDKExit");
                ret = true;
            }
            catch (UnityException ex)
            {
                Debug.Log("Call SDKExit() Error! " + ex.Message);
            }
        }
        return ret;
    }


    /// <summary>
    /// The activity's codes 0, 1 and 2 do not match the enum ordinals (None is 0), so a plain cast
    /// would be off and the switch maps each code explicitly; any other code gives None, and a
    /// skipped or failed call returns the current simType unchanged.
    /// </summary>
    SimType GetSimType()
    {
        Debug.Log("GetSimType() Call");
        if (!inited)
        {
            return simType;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                int stype = jo.Call<int>("GetSimType");
                switch (stype)
                {
                    case 0:
                        simType = SimType.ChianMobile;
                        break;

                    case 1:
                        simType = SimType.ChinaUnicom;
                        break;

                    case 2:
                        simType = SimType.ChinaTelecom;
                        break;

                    default:
                        simType = SimType.None;
                        break;
                }
            }
            catch (UnityException ex)
            {
                Debug.Log("Call GetSimType() Error! " + ex.Message);
            }
        }

        return simType;
    }

    /// <summary>
    /// On Android the activity handles the exit; on other platforms Application.Quit is called
    /// directly, which has no effect in the editor.
    /// </summary>
    public void ExitGame()
    {
        Debug.Log("ExitGame() Call");

        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                jo.Call("ExitGame");
            }
            catch (UnityException ex)
            {
                Debug.Log("Call ExitGame() Error! " + ex.Message);
            }
        }
        else 
        {
            Application.Quit();
        }
    }


    /// <summary>
    /// The argument is ignored; this only closes the Umeng profile session opened in Init.
    /// </summary>
    public void ExitCallFromAndroid(  string s )
    {
        //统计
        Umeng.GA.ProfileSignOff();
    }

    /// <summary>
    /// Shared by BuyCallback on state 0 and by the one-second path in Pay off Android; it credits
    /// the item through DataShop, logs event state 1, reports the item price to Umeng and
    /// re-enables UI input.
    /// </summary>
    void BuySuccess(  string id )
    {
        Debug.Log("Pay Success:" + id );
        DataShop.BuySuccess( id );
        UmengAnalyze( id, 1 );
                            ShopItem item = DataShop.GetShopItem(id);
        Umeng.GA.Pay(item.price, 9, item.price);
                    ViewRoot.SetUIEventEnable(true);

    }

    /// <summary>
    /// Expects JSON with pid, and optionally state and msg. A missing state counts as 1, so only an
    /// explicit state 0 succeeds; a failure logs event state 3 when state is 1 and 2 for any other
    /// non-zero value, so state 5 gives 2.
    /// </summary>
    public void BuyCallback(  string json )
    {
        Debug.Log("BuyCallback() json=" + json);
        // Re-enabled before parsing, so the UI unlocks even if the JSON below is malformed and
        // throws.
        ViewRoot.SetUIEventEnable(true);
        
        Hashtable ht = (Hashtable)MiniJSON.jsonDecode(json);
        string id = ht["pid"].ToString();
        int state = 1;

        if (ht.ContainsKey("state"))
        {
            state = int.Parse(ht["state"].ToString());
        }
        if (state == 0)
        {
            BuySuccess(id);
        }
        else
        {
            Debug.Log("Pay Fail! msg=" + ht["msg"].ToString());
            UmengAnalyze(id, state == 1 ? 3 : 2);
        }

    }

    /// <summary>
    /// Returns a default title that is replaced for one Channel value only.
    /// </summary>
    public string GetPayTitleStr()
    {
        string str = "第三方支付";
        switch (channel)
        {
            case Channel.jinli:
                str = "金立支付";
                break;


            default:
                break;
        }

        return str;
    }

    /// <summary>
    /// Called once from Init and cached in isSupportSDKPay; returns false on any fallback.
    /// </summary>
    public bool SupportSDKPay()
    {
        Debug.Log("SupportSDKPay() Call");
        bool ret = false;

        if (!inited)
        {
            return ret;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ret = jo.Call<bool>("SupportSDKPay");
            }
            catch (UnityException ex)
            {
                Debug.Log("Call SupportSDKPay() Error! " + ex.Message);
            }
        }
        return ret;
    }

}
