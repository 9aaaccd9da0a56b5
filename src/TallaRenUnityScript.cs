/*
 * Bridges the game to the TallaRen engine: Start initialises the engine, Update polls it every
 * third frame, and the public methods wrap lobby, room, ready, score and order calls. Match
 * traffic is a small JSON object keyed by "t" (0 for the player's identity, 1 for score, kills and
 * coins, 2 for game over), which sendMsg turns into ASCII bytes and OnDataRecv decodes into static
 * fields for the rival. All match state lives in static volatile fields that other code reads.
 * EnterLobby clears them through ResetState before asking for user info, and s_mUser must be set
 * again before OnStartCallback or overGame read it.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TallaRenUnityScript : MonoBehaviour
{
    //fields
    //--------------------
    //public field

    [HideInInspector]
    public static Unity3DITallaRenEngineListener mUnity3DITallaRenEngineListener;

    //--------------------
    //private field

    private static TallaRenUnityScript instance;
    /// <summary>
    /// GameID is also the argument getMyPacket passes to getMyPackage.
    /// </summary>
    public static int DevelopID = 10995;
    public static int GameID = 200735;
    public static int GameVersion = 1;
    //支付订单号
    public static string mCheckOrderID = "144446378700219";

    /// <summary>
    /// Set to true only after initTallaRen has returned in Start.
    /// </summary>
    public static bool Enabled;
    /// <summary>
    /// Never assigned in this class, so setMode in initTallaRen receives 0.
    /// </summary>
    private int mDebugMode;
    private int defaultVersion;

    public static volatile bool s_bGotUserInfo;

    public static volatile int s_iUserID;

    /// <summary>
    /// OnDataRecv only fills in an existing object and skips type 0 messages while this is null, so
    /// it must be assigned before the rival's identity arrives.
    /// </summary>
    public static volatile TallaRen.TallaRenUser s_mRival;

    public static volatile TallaRen.TallaRenUser s_mUser;

    public static volatile bool s_bIsRoomMaster;

    //method
    //--------------------
    //public method
    // Use this for initialization
    void Awake()
    {
        instance = this;
        // Keeps this component and the engine polling alive across scene loads.
        DontDestroyOnLoad(this);
        Loom.QueueOnMainThread(
            () =>
            {
            }
        );
        instance = this;
    }

    public void SaveUserID()
    {
        Debug.LogError("Save UserID " + s_iUserID);
        // Writes only when the value changes; with nothing stored the default is 0, so an ID of 0
        // is never written.
        if(DataHelper.LoadInt("USER_ID",0) != s_iUserID)
            DataHelper.Save("USER_ID", s_iUserID);
    }

    void Start()
    {
        initTallaRen();
        Enabled = true;
        Debug.Log("init success");
    }

    private int updateCount = 0;
    // Update is called once per frame
    void Update()
    {
        updateCount++;
        // With the counter starting at 0, this runs on frames 1, 4, 7 and so on, so the engine
        // updates every third frame.
        if (updateCount % 3 == 1)
        {
            TallaRen.TallaRenEngine.getInstance().update();
        }
    }

    //Singleton
    public static TallaRenUnityScript getInstance()
    {
        return instance;
    }

    //展示Log信息
    public void showMessage(string msg)
    {
        Debug.Log("TallaRenLog:" + msg);
        // Any logged text containing "userid=" also persists s_iUserID, so every showMessage call
        // is a possible save point.
        if(msg.Contains("userid="))
            SaveUserID();
    }
    UnityAction mCallback;
    
    public void OnStartCallback()
    {
        // Type 0 announces this player; the name comes from the saved "nickName" value rather than
        // from s_mUser.
        Hashtable hash = new Hashtable();
        hash["t"] = 0;
        hash["userID"] = s_mUser.userID + "";
        hash["userName"] = DataHelper.LoadString("nickName", "");
        hash["avatar"] = s_mUser.avatar;
        hash["heroID"] = HeroAgent.ID;

        string str = MiniJSON.jsonEncode(hash);
        sendMsg(str);
        // Runs the callback stored by EnterLobby, after the identity message has been sent.
        if (mCallback != null)
            mCallback();
    }

    public void SendScoreAndKillCount(int score,int killcount,int coin)
    {
        Hashtable hash = new Hashtable();
        // Type 1 carries this player's running totals, which the rival stores through case 1 of
        // OnDataRecv.
        hash["t"] = 1;
        hash["s"] = score;
        hash["k"] = killcount;
        hash["c"] = coin;

        string str = MiniJSON.jsonEncode(hash);
        sendMsg(str);
    }

    public void SendGameOver()
    {
        Hashtable hash = new Hashtable();
        hash["t"] = 2;

        string str = MiniJSON.jsonEncode(hash);
        sendMsg(str);
    }

    public void OnDataRecv(string json)
    {
        Hashtable hash = MiniJSON.jsonDecode(json) as Hashtable;
        // Input that is not a JSON object or has no "t" key is dropped without a log.
        if (hash == null || hash["t"] == null)
            return;

        int t;
        // Parsing the key's text accepts "t" whether it was decoded as a number or a string,
        // provided it reads as an integer.
        if (!int.TryParse(hash["t"].ToString(), out t))
            return;
        switch (t)
        {
            case 0:
                if (s_mRival == null || hash["avatar"] == null || hash["userName"] == null
                    || hash["userID"] == null || hash["heroID"] == null)
                    break;
                // Every key is checked before anything is written, so a malformed message leaves
                // the rival's previous data untouched.
                int rivalID;
                if (!int.TryParse(hash["userID"].ToString(), out rivalID))
                    break;
                s_mRival.avatar = hash["avatar"].ToString();
                s_mRival.userName = hash["userName"].ToString();
                s_mRival.userID = rivalID;
                s_mRival.other = hash["heroID"].ToString();
                Debug.Log("<USER INFO>\nMe: userID=" + s_mUser.userID + ",userName=" + s_mUser.userName + ",avatar=" + s_mUser.avatar + "\nAI:userID = " +
                          s_mRival.userID
                          + ", userName = " + s_mRival.userName + ", avatar = " + s_mRival.avatar + ",heroid=" + s_mRival.other);
                break;
            case 1:
                if (hash["s"] == null || hash["k"] == null || hash["c"] == null)
                    break;
                int rivalScore, rivalKills, rivalCoin;
                if (!int.TryParse(hash["s"].ToString(), out rivalScore)
                    || !int.TryParse(hash["k"].ToString(), out rivalKills)
                    || !int.TryParse(hash["c"].ToString(), out rivalCoin))
                    break;
                // These static fields hold the rival's figures, not this player's.
                score = rivalScore;
                killcount = rivalKills;
                coin = rivalCoin;
                break;
            case 2:
                // Type 2 only raises a flag and carries no payload.
                isRivalDie = true;
                Debug.Log("Recv gameover from Rival...");
                break;
        }
    }

    public static volatile int score;
    public static volatile int killcount;
    public static volatile int coin;

    public static volatile bool isRivalDie;
    public static volatile bool s_I_Am_Ready = false;
    /// <summary>
    /// Clears both match results and identity. s_mUser and s_mRival become null, so anything that
    /// dereferences them fails until they are set again.
    /// </summary>
    public void ResetState()
    {
        coin = 0;
        killcount = 0;
        score = 0;
        isRivalDie = false;
        s_iUserID = 0;
        s_bGotUserInfo = false;
        s_bIsRoomMaster = false;
        s_mUser = null;
        s_mRival = null;
        s_I_Am_Ready = false;
    }

    public void EnterLobby(UnityAction callback = null)
    {
        // Replaces any earlier callback. A null value means OnStartCallback invokes nothing.
        mCallback = callback;
        ResetState();
        showMessage("get userinfo to login");
        TallaRen.TallaRenEngine.getInstance().getUserInfo(0);
    }

    public void exitLobby()
    {
        TallaRen.TallaRenEngine.getInstance().exitLobby();
    }
    /// <summary>
    /// 进入房间
    /// </summary>
    public void enterRoom()
    {
        showMessage("EnterRoom");
        TallaRen.TallaRenEngine.getInstance().enterRoom(0);
    }
    /// <summary>
    /// 退出房间
    /// </summary>
    public void exitRoom()
    {
        showMessage("ExitRoom");
        TallaRen.TallaRenEngine.getInstance().exitRoom(0);
    }
    /// <summary>
    /// 房主发送服务器消息开始比赛
    /// </summary>
    public void startGame()
    {
        showMessage("StartGame");
        TallaRen.TallaRenEngine.getInstance().gameStart();
    }

    /// <summary>
    /// 向服务器发送消息
    /// </summary>
    /// <param name="str"></param>
    public void sendMsg(string str = "")
    {
        showMessage("sendMsg:" + str);
        // ASCII encoding turns each non-ASCII character into '?', so a nickname such as "李"
        // reaches the rival as "?".
        TallaRen.TallaRenEngine.getInstance().sendData(new TallaRen.TallaRenRoomUser(), System.Text.Encoding.ASCII.GetBytes(str));
    }

    /// <summary>
    /// 游戏结束
    /// </summary>
    public void overGame(int wins = 0, int loses = 0, int draw = 0, int highScore = 0)
    {
        showMessage("OverGame");
        // This local shadows the static score field, which keeps the rival's score.
        TallaRen.TallaRenScore score = new TallaRen.TallaRenScore();
        // Throws if s_mUser is null, for example straight after ResetState.
        score.userID = s_mUser.userID;
        score.a = wins;
        score.b = loses;
        score.c = draw;
        score.extend_num = 1;
        score.status = 2;
        score.ext0 = highScore;
        Debug.LogError("Commit score... " + score.userID + " a=" +score.a + " b=" + score.b+ " c=" + score.c + " Score=" + score.ext0);
        TallaRen.TallaRenEngine.getInstance().gameOver(score);
    }

    public void ready()
    {
        showMessage("Ready");
        TallaRen.TallaRenEngine.getInstance().gameReady();
    }

    public void cancleReady()
    {
        showMessage("CancleReady");
        TallaRen.TallaRenEngine.getInstance().gameCancel();
    }
    /// <summary>
    /// 初始化TallaRenSDK
    /// </summary>
    public void initTallaRen()
    {
        showMessage("init");
        TallaRen.TallaRenEngine eg = TallaRen.TallaRenEngine.getInstance();
        // Engine messages routed through the listener reach impMessageDel, which only logs them.
        mUnity3DITallaRenEngineListener = new Unity3DITallaRenEngineListener(new Unity3DITallaRenEngineListener.MessageSender(impMessageDel));
        eg.addTallaRenEngineListener(mUnity3DITallaRenEngineListener);
        // Uses the default engine configuration with only the mode overridden.
        eg.init(null, TallaRen.TallaRenEngineConfigBuilder.getDefault().setMode(mDebugMode));
    }
    public void impMessageDel(string s)
    {
        Debug.Log(s);
    }

    public void unInit()
    {
        TallaRen.TallaRenEngine.getInstance().uninit();
    }

    public void exitTallaRen()
    {
        unInit();
    }

    /// <summary>
    /// 用户切换房间
    /// </summary>
    public void changeRoom()
    {
        showMessage("changeRoom");
        TallaRen.TallaRenEngine.getInstance().changeRoom();
    }
    
    void OnApplicationQuit()
    {
        Debug.Log("OnApplicationQuit");
        // Leaves the lobby on quit. OnDestroy does not call the engine at all.
        TallaRen.TallaRenEngine.getInstance().exitLobby();
    }

    void OnDestroy()
    {
        Debug.Log("OnDestroy");
    }

    public void getMyPacket()
    {
        showMessage("getMyPacket GameID is " + GameID);
        TallaRen.TallaRenEngine.getInstance().getMyPackage(GameID);
    }

    public void checkOrderStatus()
    {
        showMessage("CheckOrder:" + mCheckOrderID);
        // Queries the fixed order ID held in mCheckOrderID.
        TallaRen.TallaRenEngine.getInstance().checkOrderStatus(mCheckOrderID);
    }

    public void getFieldInfo()
    {
        showMessage("getFieldInfo,fieldID:" + 0);
        // Always requests field 0.
        TallaRen.TallaRenEngine.getInstance().getFieldInfo(0);
    }
}
