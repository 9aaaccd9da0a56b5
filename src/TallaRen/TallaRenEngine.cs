/*
 * Wraps a native matchmaking library for Unity: a lazily created singleton forwards lobby, room,
 * game, data, payment and query calls to P/Invoke entry points, and turns the library's callbacks
 * into calls on the registered ITallaRenEngineListener objects. Callbacks reach managed code
 * through delegates stored in a static listener struct that init hands to NativeInit, so init must
 * run before the native side can report anything. Progress is tracked as bit flags in the static
 * mState. init, enterLobby and onLogin set those flags; clearState, exitLobby, uninit and a
 * network-disconnect error clear them. Callback payloads arrive as native pointers and are copied
 * into managed arrays and strings before listeners see them.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;

namespace TallaRen
{
    /// <summary>
    /// Holds the listener list and the last room owner ID per instance, while the engine state and
    /// the native callback struct are static and so shared by the whole process.
    /// </summary>
    public class TallaRenEngine
    {
        private const int VERSION_SDK = 3;
        /// <summary>
        /// State values are distinct powers of two so several can be held at once in mState; for
        /// example INITED, LOGINED and LOGINSUCCESS together give 1 + 2 + 64 = 67.
        /// </summary>
        public const int STATE_NONE = 0;
        public const int STATE_INITED = 1;
        public const int STATE_LOGINED = 2;
        public const int STATE_ENTRYED_ROOM = 4;
        public const int STATE_READIED = 8;
        public const int STATE_GAME_STARTED = 16;
        public const int STATE_GAME_WATCH = 32;
        /// <summary>
        /// 已经获取到用户信息，可以开始执行登录操作
        /// </summary>
        public const int STATE_LOGINSUCCESS = 64;
        public const int ROOM_USER_STATE_NONE = 0;
        public const int ROOM_USER_STATE_READY = 1;
        public const int ROOM_USER_STATE_PLAYING = 2;
        /// <summary>
        /// Error codes reach listeners through onErr; U3D_ERR_LOGINING is raised locally by
        /// enterLobby, and U3D_ERR_DIS_NETWORK makes onErr also run the logout notification and
        /// clear the session flags.
        /// </summary>
        public const int U3D_ERR_ILL_PARS = -2;
        public const int U3D_ERR_OUT_LIMIT_MSG = -3;
        public const int U3D_ERR_OUT_LIMIT_ROOM_USERS = -4;
        public const int U3D_ERR_LOGINING = -5;
        public const int U3D_ERR_DIS_NETWORK = 1606;
        public const int MAX_ROOM_USERS = 1024;
        /// <summary>
        /// Public and static, so it is shared by all code in the process and can be changed from
        /// outside this class; isInThisState, clearState and getEngineState all work on this one
        /// value.
        /// </summary>
        public static int mState = STATE_NONE;
        /// <summary>
        /// Holds the managed delegates given to NativeInit; keeping them in a static field keeps
        /// them reachable for the garbage collector while the native side may still call through
        /// them.
        /// </summary>
        private static TallaRenEngineNativeListener.S_UMatcsVSListener _listener;
        private static TallaRenEngine mInstance = null;
        /// <summary>
        /// Listeners in registration order; an ArrayList allows duplicates, so a listener added
        /// twice is called twice for each event.
        /// </summary>
        private ArrayList listerList;
        /// <summary>
        /// Last user ID reported by onRoomOwner; stays 0 until the first such callback.
        /// </summary>
        private int mRoomMasterID;
        // 调用库
        [DllImport("MatchSDK")]
        private static extern int NativeInit(ref TallaRenEngineNativeListener.S_UMatcsVSListener listener, int mode);

        /// <summary>
        /// Each Native declaration binds to the export of the same name in the native library;
        /// strings go in as byte arrays, as buffer structs passed by ref or, for login, as a
        /// pointer.
        /// </summary>
        [DllImport("MatchSDK")]
        private static extern void NativeenterLobby(int pDevelopID, int pUserID, int pGameID, int pGameVersion);

        [DllImport("MatchSDK")]
        private static extern void NativeexitLobby();

        [DllImport("MatchSDK")]
        private static extern int NativeisInThisState(int state);

        [DllImport("MatchSDK")]
        private static extern void NativeGetUserInfo(int type);

        [DllImport("MatchSDK")]
        private static extern void Nativelogin(IntPtr pToken, int pToken_length);

        [DllImport("MatchSDK")]
        private static extern void NativesendData(ref TallaRenEngineNativeListener.S_UTallaRenUser pru, byte[] pData, int pDataLen);

        [DllImport("MatchSDK")]
        private static extern void NativesendReliableData(ref TallaRenEngineNativeListener.S_UTallaRenUser pru, byte[] pData, int data_len);

        [DllImport("MatchSDK")]
        private static extern void NativeenterRoom(int pRoomID);

        [DllImport("MatchSDK")]
        private static extern void NativechangeRoom();

        [DllImport("MatchSDK")]
        private static extern void NativeexitRoom(int pRoomID);

        [DllImport("MatchSDK")]
        private static extern void NativegameReady();

        [DllImport("MatchSDK")]
        private static extern void NativegameStart();

        [DllImport("MatchSDK")]
        private static extern void NativegameCancel();

        [DllImport("MatchSDK")]
        private static extern void NativegameOver(ref TallaRenEngine.S_UTallaRenScore vssco);

        [DllImport("MatchSDK")]
        private static extern void Nativeuninit(int state);

        [DllImport("MatchSDK")]
        private static extern void Nativepay(ref TallaRenEngineNativeListener.S_UTallaRenChargeOrder chargeOrder);

        [DllImport("MatchSDK")]
        private static extern void Nativeupdate();

        [DllImport("MatchSDK")]
        private static extern void NativecheckOrderStatus(byte[] pData, int data_len);

        [DllImport("MatchSDK")]
        private static extern void NativegetMyPackage(int gameID);

        [DllImport("MatchSDK")]
        private static extern void NativegetFieldInfo(int fieldID);

        //公共接口，用于发送数据到服务端
        [DllImport("MatchSDK")]
        public static extern int sendJson(byte[] pData, int size);

        //推送接收到的json报
        [DllImport("MatchSDK")]
        public static extern int tryRecvJsonPacket(TallaRenEngineNativeListener.handlePacket handler);

        internal static int ERRCODE_OK = 0;

        /// <summary>
        /// Private so that instances come only from getInstance.
        /// </summary>
        private TallaRenEngine()
        {
            this.listerList = new ArrayList();
        }

        /// <summary>
        /// Creates the single instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static TallaRenEngine getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new TallaRenEngine();
            }
            return mInstance;
        }

        /// <summary>
        /// Null is ignored; there is no check for a listener that is already registered.
        /// </summary>
        public void addTallaRenEngineListener(ITallaRenEngineListener pListener)
        {
            if (pListener == null)
            {
                return;
            }
            this.listerList.Add(pListener);
        }


        /// <summary>
        /// ArrayList.Remove drops only the first matching entry, so a listener added twice stays
        /// registered once; removing one that was never added does nothing.
        /// </summary>
        public void removeTallaRenEngineListener(ITallaRenEngineListener pListener)
        {
            if (pListener == null)
            {
                return;
            }
            this.listerList.Remove(pListener);
        }

        /// <summary>
        /// Uses the mode from the default config builder.
        /// </summary>
        public bool init(Application pApplication)
        {
            return this.init(pApplication, TallaRenEngineConfigBuilder.getDefault());
        }

        public bool init(Application pApplication, TallaRenEngineConfigBuilder config)
        {
            // First asks the current Android activity to run its Init with the game ID and version
            // held on TallaRenUnityScript; a missing activity is only logged, and native init
            // still goes ahead.
            AndroidJavaClass matchAct = new AndroidJavaClass("com.tallaren.unity.UnityPlayerTallaRenActivity");
            if (null != matchAct)
            {
                AndroidJavaObject matchIns = matchAct.GetStatic<AndroidJavaObject>("currentActivity");
                if (null != matchIns)
                {
                    matchIns.Call<int>("Init", new object[] { TallaRenUnityScript.GameID, TallaRenUnityScript.GameVersion });
                }
                else
                {
                    UnityEngine.Debug.LogError(
                        "com.tallaren.unity.TallaRenActivity.currentActivity is null");
                }
            }
            else
            {
                UnityEngine.Debug.LogError(
                    "com.tallaren.unity.TallaRenActivity was not be found");
            }
            // Binds every native callback slot to a method of this instance before NativeInit, so
            // the library holds valid function pointers from its first callback on; calling init
            // again replaces them with fresh delegates.
            _listener.onGetUserInfo = new TallaRenEngineNativeListener.S_UMatcsVSListener_onGetUserInfo(this.onGetUserInfo);
            _listener.onLogin = new TallaRenEngineNativeListener.S_UMatcsVSListener_onLogin(this.onLogin);
            _listener.onRoomIn = new TallaRenEngineNativeListener.S_UMatcsVSListener_onRoomIn(this.onRoomIn);
            _listener.onErr = new TallaRenEngineNativeListener.S_UMatcsVSListener_onErr(this.onErr);
            _listener.onRecv = new TallaRenEngineNativeListener.S_UMatcsVSListener_onRecv(this.onRecv);
            _listener.onRecvPush = new TallaRenEngineNativeListener.S_UMatcsVSListener_onRecvPush(this.onRecvPush);
            _listener.onRecvReliable = new TallaRenEngineNativeListener.S_UMatcsVSListener_onRecvReliable(this.onRecvReliable);
            _listener.onGameStart = new TallaRenEngineNativeListener.S_UMatcsVSListener_onGameStart(this.onGameStart);
            _listener.onGameOver = new TallaRenEngineNativeListener.S_UMatcsVSListener_onGameOver(this.onGameOver);
            _listener.onRoomDelay = new TallaRenEngineNativeListener.S_UMatcsVSListener_onRoomDelay(this.onRoomDelay);
            _listener.onRoomChange = new TallaRenEngineNativeListener.S_UMatcsVSListener_onRoomChange(this.onRoomChange);
            _listener.onRoomOwner = new TallaRenEngineNativeListener.S_UMatcsVSListener_onRoomOwner(this.onRoomOwner);
            _listener.onRoomNum = new TallaRenEngineNativeListener.S_UMatcsVSListener_onRoomNum(this.onRoomNum);
            _listener.onMessage = new TallaRenEngineNativeListener.S_UMatcsVSListener_onMessage(this.onMessage);
            _listener.onLogout = new TallaRenEngineNativeListener.S_UMatcsVSListener_onLogout(this.onLogout);
            _listener.onUserRoomInBack = new TallaRenEngineNativeListener.S_UMatcsVSListener_onUserRoomInBack(this.onUserRoomInBack);
            _listener.onCancelReady = new TallaRenEngineNativeListener.S_UMatcsVSListener_onCancelReady(this.onCancelReady);
            _listener.onUserGameReady = new TallaRenEngineNativeListener.S_UMatcsVSListener_onUserGameReady(this.onUserGameReady);
            _listener.onGameReady = new TallaRenEngineNativeListener.S_UMatcsVSListener_onGameReady(this.onGameReady);
            _listener.onUserCancelReady = new TallaRenEngineNativeListener.S_UMatcsVSListener_onUserCancelReady(this.onUserCancelReady);
            _listener.onRoomOutBack = new TallaRenEngineNativeListener.S_UMatcsVSListener_onRoomOutBack(this.onRoomOutBack);
            _listener.onUserRoomOutBack = new TallaRenEngineNativeListener.S_UMatcsVSListener_onUserRoomOutBack(this.onUserRoomOutBack);
            _listener.onPayComplete = new TallaRenEngineNativeListener.S_UMatcsVSListener_onPayComplete(this.onPayComplete);
            _listener.onGotMyPacket = new TallaRenEngineNativeListener.S_UMatcsVSListener_onGotMyPacket(this.onGotMyPacket);
            _listener.onOrderStatus = new TallaRenEngineNativeListener.S_UMatcsVSListener_onOrderStatus(this.onOrderStatus);
            _listener.onGotFieldInfo = new TallaRenEngineNativeListener.S_UMatcsVSListener_onGotFieldInfo(this.onGotFieldInfo);
            // A non-zero result counts as success: it sets STATE_INITED and Convert.ToBoolean
            // turns it into true, while 0 leaves the state unchanged and returns false.
            int res = NativeInit(ref _listener, config.getMode());
            if (res != 0)
            {
                mState |= STATE_INITED;
            }
            return Convert.ToBoolean(res);
        }

        /// <summary>
        /// Guards against a second login: when STATE_LOGINED is already set, listeners get
        /// U3D_ERR_LOGINING through onErr and nothing is sent to the native side.
        /// </summary>
        public void enterLobby(int pDevelopID, int pUserID, int pGameID, int pGameVersion)
        {
            if (this.isInThisState(STATE_LOGINED))
            {
                this.onErr(U3D_ERR_LOGINING);
                return;
            }
            // The flag is set before the native call, so a repeat call made from a callback during
            // NativeenterLobby is already rejected; it stays set until clearState runs.
            mState |= STATE_LOGINED;
            NativeenterLobby(pDevelopID, pUserID, pGameID, pGameVersion);
        }

        /// <summary>
        /// Drops every session flag except STATE_INITED and STATE_GAME_WATCH, so the engine can
        /// enter the lobby again without running init again.
        /// </summary>
        private void clearState()
        {
            mState &= ~STATE_GAME_STARTED;
            mState &= ~STATE_ENTRYED_ROOM;
            mState &= ~STATE_READIED;
            mState &= ~STATE_LOGINED;
            //关键是把这个状态去掉
            mState &= ~STATE_LOGINSUCCESS;
        }

        /// <summary>
        /// The native exit runs only while STATE_LOGINED is set, but the session flags are cleared
        /// in both cases.
        /// </summary>
        public void exitLobby()
        {
            if (this.isInThisState(STATE_LOGINED))
            {
                UnityEngine.Debug.Log("nativeExitLobby");
                NativeexitLobby();
            }
            else
            {
                UnityEngine.Debug.Log("not login" + STATE_LOGINED);
            }
            clearState();
        }

        private bool checkIsEntryLobbySuccess()
        {
            return true;
        }

        public bool isInit()
        {
            return this.isInThisState(STATE_INITED);
        }

        /// <summary>
        /// True only when all bits of state are set in mState: with mState = 3, checking 2 gives 3
        /// &amp; 2 = 2, true, while checking 6 gives 2, false. Checking 0 is always true.
        /// </summary>
        private bool isInThisState(int state)
        {
            return (state & TallaRenEngine.mState) == state;
        }

        public bool isEnterLobby()
        {
            return this.isInThisState(STATE_LOGINED);
        }

        public bool isGameStart()
        {
            return this.isInThisState(STATE_GAME_STARTED);
        }

        /// <summary>
        /// The result comes back later through the onGetUserInfo callback.
        /// </summary>
        public void getUserInfo(int type_login)
        {
            NativeGetUserInfo(type_login);
        }
        /// <summary>
        /// Passes a native copy of the token made by StringToCoTaskMemAuto together with the
        /// string's character count.
        /// </summary>
        private void login(String pToken)
        {
            Nativelogin(Marshal.StringToCoTaskMemAuto(pToken), pToken.Length);
        }
        /// <summary>
        /// A null room user sends with a default struct whose useId is 0; pData must not be null,
        /// because its Length is read.
        /// </summary>
        public void sendData(TallaRenRoomUser pRoomUser, byte[] pData)
        {
            TallaRenEngineNativeListener.S_UTallaRenUser ru = new TallaRenEngineNativeListener.S_UTallaRenUser();
            if (null != pRoomUser)
            {
                ru.useId = pRoomUser.userID;
            }
            NativesendData(ref ru, pData, pData.Length);
        }

        /// <summary>
        /// Handles the target the same way as sendData, through the reliable native send.
        /// </summary>
        public void sendReliableData(TallaRenRoomUser pRoomUser, byte[] pData)
        {
            TallaRenEngineNativeListener.S_UTallaRenUser ru = new TallaRenEngineNativeListener.S_UTallaRenUser();
            if (null != pRoomUser)
            {
                ru.useId = pRoomUser.userID;
            }
            NativesendReliableData(ref ru, pData, pData.Length);
        }

        /// <summary>
        /// These room and game calls pass straight to the native side and do not touch mState.
        /// </summary>
        public void enterRoom(int pRoomID)
        {
            NativeenterRoom(pRoomID);
        }

        public void changeRoom()
        {
            NativechangeRoom();
        }

        public void exitRoom(int pRoomID)
        {
            NativeexitRoom(pRoomID);
        }

        public void gameReady()
        {
            NativegameReady();
        }

        public void gameStart()
        {
            NativegameStart();
        }

        public void gameCancel()
        {
            NativegameCancel();
        }

        /// <summary>
        /// Copies the managed score into this class's own S_UTallaRenScore and hands it to the
        /// native side by ref; a null score throws before anything is sent.
        /// </summary>
        public void gameOver(TallaRenScore pScore)
        {
            if (pScore == null)
            {
                throw new NullReferenceException("pScore is null");
            }
            TallaRenEngine.S_UTallaRenScore vssco = new TallaRenEngine.S_UTallaRenScore();
            vssco.roundID = pScore.roundID;
            vssco.roomID = pScore.roomID;
            vssco.userID = pScore.userID;
            vssco.status = pScore.status;
            vssco.a = pScore.a;
            vssco.b = pScore.b;
            vssco.c = pScore.c;

            // All ten extension fields are copied, whatever extend_num holds.
            vssco.extend_num = pScore.extend_num;
            vssco.ext0 = pScore.ext0;
            vssco.ext1 = pScore.ext1;
            vssco.ext2 = pScore.ext2;
            vssco.ext3 = pScore.ext3;
            vssco.ext4 = pScore.ext4;
            vssco.ext5 = pScore.ext5;
            vssco.ext6 = pScore.ext6;
            vssco.ext7 = pScore.ext7;
            vssco.ext8 = pScore.ext8;
            vssco.ext9 = pScore.ext9;
            NativegameOver(ref vssco);
        }

        /// <summary>
        /// Does nothing unless STATE_INITED is set. clearState runs first, so Nativeuninit receives
        /// only the remaining flags: from 67 (INITED, LOGINED, LOGINSUCCESS) it gets 1.
        /// STATE_INITED is cleared last, after the native call.
        /// </summary>
        public void uninit()
        {
            if (!this.isInit())
            {
                UnityEngine.Debug.Log("ignore uinit, not inited");
                return;
            }
            this.clearState();
            Nativeuninit(mState);
            UnityEngine.Debug.Log("uninit");
            mState &= ~STATE_INITED;
        }

        /// <summary>
        /// Converts each string field into a fixed 2048-byte buffer with StringToBuf and copies the
        /// numeric fields as they are; charorder must not be null.
        /// </summary>
        public void pay(ChargeOrder charorder)
        {
            TallaRenEngineNativeListener.S_UTallaRenChargeOrder chargeOrder = new TallaRenEngineNativeListener.S_UTallaRenChargeOrder();
            chargeOrder.developerID = charorder.developerID;
            chargeOrder.amount = charorder.amount;
            chargeOrder.desciption = StringToBuf(charorder.desciption);
            chargeOrder.subject = StringToBuf(charorder.subject);
            chargeOrder.payType = charorder.payType;
            chargeOrder.token = StringToBuf(charorder.token);
            chargeOrder.userID = charorder.userID;
            chargeOrder.needSpend = charorder.needSpend;
            chargeOrder.openNotifyURL = StringToBuf(charorder.openNotifyURL);
            chargeOrder.gameID = charorder.gameID;
            chargeOrder.openExtend = StringToBuf(charorder.openExtend);
            chargeOrder.extInfo_3 = StringToBuf(charorder.extInfo_3);
            chargeOrder.extInfo_4 = StringToBuf(charorder.extInfo_4);
            Nativepay(ref chargeOrder);
        }

        /// <summary>
        /// Always allocates a 2048-byte buffer and records the UTF-8 byte count in len; a null or
        /// empty string gives len 0 with all bytes zero. Text longer than 2048 UTF-8 bytes makes
        /// BlockCopy throw. For example "héllo" encodes to 6 bytes, so len is 6 and bytes from
        /// index 6 on stay zero.
        /// </summary>
        private static TallaRenEngineNativeListener.S_UTallaRenBuf StringToBuf(string stringBuf)
        {
            TallaRenEngineNativeListener.S_UTallaRenBuf _stringBuf = new TallaRenEngineNativeListener.S_UTallaRenBuf();
            _stringBuf.buf = new byte[2048];
            if (string.IsNullOrEmpty(stringBuf))
            {
                _stringBuf.len = 0;
                return _stringBuf;
            }
            else
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(stringBuf);
                _stringBuf.len = bytes.Length;
                System.Buffer.BlockCopy(bytes, 0, _stringBuf.buf, 0, bytes.Length);
                return _stringBuf;
            }
        }
        
        /// <summary>
        /// Returns the raw flag set; test single states with a bitwise and, not with equality.
        /// </summary>
        public int getEngineState()
        {
            return mState;
        }

        /// <summary>
        /// Holds whatever onRoomOwner last reported.
        /// </summary>
        public int getRoomMasterID()
        {
            return this.mRoomMasterID;
        }

        public void update()
        {
            Nativeupdate();
        }

        /// <summary>
        /// Encodes the order ID as UTF-8 without a terminator and passes the byte count; a null ID
        /// throws from GetBytes.
        /// </summary>
        public void checkOrderStatus(string orderID)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(orderID);
            NativecheckOrderStatus(bytes, bytes.Length);
        }

        public void getMyPackage(int gameID)
        {
            NativegetMyPackage(gameID);
        }

        public void getFieldInfo(int fieldID)
        {
            NativegetFieldInfo(fieldID);
        }

        /// <summary>
        /// Called by native code with a pointer to a user info struct; the struct is read again and
        /// a new TallaRenUser is built for each listener, so listeners never share one object.
        /// </summary>
        public void onGetUserInfo(int returnCode, IntPtr userinfo)
        {
            Debug.Log("onGetUserInfo callback returnCode: " + returnCode);
            foreach (ITallaRenEngineListener lister in this.listerList)
            {
                if (null != lister)
                {
                    TallaRenUser user = new TallaRenUser();
                    TallaRenEngineNativeListener.S_UTallaRenUserInfo usr = (TallaRenEngineNativeListener.S_UTallaRenUserInfo)Marshal.PtrToStructure(userinfo, typeof(TallaRenEngineNativeListener.S_UTallaRenUserInfo));
                    user.userID = usr.userId;
                    // The token is decoded from at most the buffer's length; when only zero bytes
                    // follow index 32 the text is cut to 32 bytes, otherwise the full length is
                    // kept.
                    if (usr.strToken.len > 0 && usr.strToken.buf != null)
                    {
                        int tokenLen = Math.Min(usr.strToken.len, usr.strToken.buf.Length);
                        bool shortString = true;
                        // Example: len 40 with bytes 32 to 39 all zero keeps 32 bytes; a single
                        // non-zero byte among them keeps all 40; len 20 keeps 20 through Min(32,
                        // 20).
                        if (tokenLen > 32)
                        {
                            for (var index = 32; index < tokenLen; index++)
                            {
                                if (0 != usr.strToken.buf[index])
                                {
                                    shortString = false;
                                    break;
                                }
                            }
                        }
                        user.token = System.Text.Encoding.UTF8.GetString(usr.strToken.buf, 0, shortString ? Math.Min(32, tokenLen) : tokenLen);
                    }
                    // The other strings go through BufToBytes, which clamps len to the buffer
                    // size.
                    if (usr.strAvatar.len > 0)
                    {
                        user.avatar = System.Text.Encoding.UTF8.GetString(BufToBytes(usr.strAvatar));
                    }
                    //填写第三方登录获取 nick name value
                    if (usr.strNickName.len > 0)
                    {
                        user.userName = System.Text.Encoding.UTF8.GetString(BufToBytes(usr.strNickName));
                    }
                    if (usr.strOther.len > 0)
                    {
                        user.other = System.Text.Encoding.UTF8.GetString(BufToBytes(usr.strOther));
                    }
                    lister.onGetUserInfo(returnCode, user);
                }
            }
        }

        /// <summary>
        /// Sets STATE_LOGINSUCCESS whatever returnCode is, then reports the code to listeners as
        /// onEnterLobbyRsp.
        /// </summary>
        public void onLogin(int returnCode)
        {
            Debug.Log("onLogin returnCode :" + returnCode);
            mState |= STATE_LOGINSUCCESS;
            foreach (ITallaRenEngineListener lister in this.listerList)
            {
                if (null != lister)
                {
                    lister.onEnterLobbyRsp(returnCode);
                }
            }
        }

        public void onRoomIn(int ret)
        {
            Debug.Log("onRoomIn");
            foreach (ITallaRenEngineListener lister in this.listerList)
            {
                lister.onEnterRoom(ret);
            }
        }

        /// <summary>
        /// Listeners hear the error first; for U3D_ERR_DIS_NETWORK they then get onExitLobby
        /// through onLogout, and the session flags are cleared, leaving STATE_INITED so enterLobby
        /// can be called again.
        /// </summary>
        public void onErr(int ret)
        {
            foreach (ITallaRenEngineListener lister in this.listerList)
            {
                lister.onError(ret);
            }
            if (ret == TallaRenEngine.U3D_ERR_DIS_NETWORK)
            {
                this.onLogout();
                this.clearState();
            }
        }
        /// <summary>
        /// Reads the buffer struct once from native memory, then gives each listener its own copied
        /// byte array, so a listener changing its array does not affect the others.
        /// </summary>
        public void onRecv(int userid, IntPtr msg)
        {
            TallaRenEngineNativeListener.S_UTallaRenBuf buf = (TallaRenEngineNativeListener.S_UTallaRenBuf)Marshal.PtrToStructure(msg, typeof(TallaRenEngineNativeListener.S_UTallaRenBuf));
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                byte[] bytes = BufToBytes(buf);
                l.onDataReceived(userid, bytes);
            }
        }

        /// <summary>
        /// Copies min(len, buffer length) bytes and never fewer than zero; a null buffer gives an
        /// empty array. len 10 over a 2048-byte buffer yields 10 bytes, and len -3 yields none.
        /// </summary>
        private static byte[] BufToBytes(TallaRenEngineNativeListener.S_UTallaRenBuf buf)
        {
            int len = buf.buf == null ? 0 : Math.Max(0, Math.Min(buf.len, buf.buf.Length));
            byte[] bytes = new byte[len];
            if (len > 0)
            {
                System.Buffer.BlockCopy(buf.buf, 0, bytes, 0, len);
            }
            return bytes;
        }

        /// <summary>
        /// Reliable messages reach listeners through the same onDataReceived path as normal data.
        /// </summary>
        public void onRecvReliable(int userid, IntPtr msg)
        {
            this.onRecv(userid, msg);
        }

        /// <summary>
        /// Listeners get the pushed payload twice: first as onDataReceived through onRecv, then as
        /// onRecvPush with a fresh copy.
        /// </summary>
        public void onRecvPush(int id, IntPtr msg)
        {
            this.onRecv(id, msg);
            TallaRenEngineNativeListener.S_UTallaRenBuf buf = (TallaRenEngineNativeListener.S_UTallaRenBuf)Marshal.PtrToStructure(msg, typeof(TallaRenEngineNativeListener.S_UTallaRenBuf));
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                byte[] bytes = BufToBytes(buf);
                l.onRecvPush(id, bytes);
            }
        }

        public void onGameStart(int round_id)
        {
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onGameStart(round_id);
            }
        }
        /// <summary>
        /// Reads num score structs laid out back to back from score; element i starts at score + i
        /// * SizeOf(struct), so with a 72-byte struct element 2 would start 144 bytes in. num 0
        /// gives listeners an empty array, and a negative num throws when the array is created.
        /// </summary>
        public void onGameOver(IntPtr score, int num)
        {
            TallaRenScore[] scores = new TallaRenScore[num];
            for (int i = 0; i < num; i++)
            {
                TallaRenEngineNativeListener.S_UTallaRenScore sco = (TallaRenEngineNativeListener.S_UTallaRenScore)Marshal.PtrToStructure(new IntPtr(score.ToInt64() + i * Marshal.SizeOf(typeof(TallaRenEngineNativeListener.S_UTallaRenScore))), typeof(TallaRenEngineNativeListener.S_UTallaRenScore));

                scores[i] = new TallaRenScore();
                scores[i].a = sco.a;
                scores[i].b = sco.b;
                scores[i].c = sco.c;

                scores[i].ext0 = sco.ext0;
                scores[i].ext1 = sco.ext1;
                scores[i].ext2 = sco.ext2;
                scores[i].ext3 = sco.ext3;
                scores[i].ext4 = sco.ext4;
                scores[i].ext5 = sco.ext5;
                scores[i].ext6 = sco.ext6;
                scores[i].ext7 = sco.ext7;
                scores[i].ext8 = sco.ext8;
                scores[i].ext9 = sco.ext9;
                scores[i].extend_num = sco.extend_num;
                scores[i].roomID = sco.roomID;
                scores[i].roundID = sco.roundID;
                scores[i].status = sco.status;
                scores[i].userID = sco.userID;
            }
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onGameOver(scores);
            }
        }

        public void onRoomDelay(int room_id, IntPtr delay, int num)
        {
        }
        /// <summary>
        /// Uses the same pointer stepping as onGameOver, but over user structs; each one becomes a
        /// TallaRenRoomUserState holding the role, state and user ID.
        /// </summary>
        public void onRoomChange(IntPtr uStat, int num)
        {
            TallaRenRoomUserState[] rus = new TallaRenRoomUserState[num];
            for (int i = 0; i < num; i++)
            {
                TallaRenEngineNativeListener.S_UTallaRenUser ru = (TallaRenEngineNativeListener.S_UTallaRenUser)Marshal.PtrToStructure(new IntPtr(uStat.ToInt64() + i * Marshal.SizeOf(typeof(TallaRenEngineNativeListener.S_UTallaRenUser))), typeof(TallaRenEngineNativeListener.S_UTallaRenUser));
                rus[i] = new TallaRenRoomUserState();
                rus[i].roleID = ru.roleId;
                rus[i].state = ru.state;
                rus[i].userID = ru.useId;
            }
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onRoomUsersChanged(rus);
            }
        }

        /// <summary>
        /// Stores the new owner before notifying, so a listener that calls getRoomMasterID inside
        /// onRoomMasterChanged already sees the new value.
        /// </summary>
        public void onRoomOwner(int userid)
        {
            this.mRoomMasterID = userid;
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onRoomMasterChanged(userid);
            }
        }

        public void onRoomNum(int started_room_num, int readyed_room_num, int normal_room_num)
        {
        }
        public void onMessage(IntPtr msg)
        {
        }
        /// <summary>
        /// Only notifies listeners; the flags are cleared by onErr after this call, and stay as
        /// they are when the native side calls this directly.
        /// </summary>
        public void onLogout()
        {
            Debug.Log("onLogout");
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onExitLobby();
            }
        }

        /// <summary>
        /// Does the same per-user copy as onRoomChange and passes the room ID along with the array.
        /// </summary>
        public void onUserRoomInBack(int roomID, IntPtr uStat, int num)
        {
            TallaRenRoomUserState[] us = new TallaRenRoomUserState[num];
            for (int i = 0; i < num; i++)
            {
                TallaRenEngineNativeListener.S_UTallaRenUser ru = (TallaRenEngineNativeListener.S_UTallaRenUser)Marshal.PtrToStructure(new IntPtr(uStat.ToInt64() + i * Marshal.SizeOf(typeof(TallaRenEngineNativeListener.S_UTallaRenUser))), typeof(TallaRenEngineNativeListener.S_UTallaRenUser));

                us[i] = new TallaRenRoomUserState();
                us[i].roleID = ru.roleId;
                us[i].state = ru.state;
                us[i].userID = ru.useId;
            }
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onUserRoomInBack(roomID, us);
            }
        }
        public void onCancelReady()
        {
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onCancelReady();
            }
        }
        /// <summary>
        /// Builds the ready-user array the same way as onRoomChange.
        /// </summary>
        public void onUserGameReady(IntPtr uStat, int num)
        {
            TallaRenRoomUserState[] rus = new TallaRenRoomUserState[num];
            for (int i = 0; i < num; i++)
            {
                TallaRenEngineNativeListener.S_UTallaRenUser ru = (TallaRenEngineNativeListener.S_UTallaRenUser)Marshal.PtrToStructure(new IntPtr(uStat.ToInt64() + i * Marshal.SizeOf(typeof(TallaRenEngineNativeListener.S_UTallaRenUser))), typeof(TallaRenEngineNativeListener.S_UTallaRenUser));
                rus[i] = new TallaRenRoomUserState();
                rus[i].roleID = ru.roleId;
                rus[i].state = ru.state;
                rus[i].userID = ru.useId;
            }
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onUserGameReady(rus);
            }
        }
        public void onGameReady()
        {
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onGameReady();
            }
        }
        /// <summary>
        /// Builds the array of users who cancelled ready the same way as onRoomChange.
        /// </summary>
        public void onUserCancelReady(IntPtr uStat, int num)
        {
            TallaRenRoomUserState[] rus = new TallaRenRoomUserState[num];
            for (int i = 0; i < num; i++)
            {
                TallaRenEngineNativeListener.S_UTallaRenUser ru = (TallaRenEngineNativeListener.S_UTallaRenUser)Marshal.PtrToStructure(new IntPtr(uStat.ToInt64() + i * Marshal.SizeOf(typeof(TallaRenEngineNativeListener.S_UTallaRenUser))), typeof(TallaRenEngineNativeListener.S_UTallaRenUser));
                rus[i] = new TallaRenRoomUserState();
                rus[i].roleID = ru.roleId;
                rus[i].state = ru.state;
                rus[i].userID = ru.useId;
            }
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onUserCancelReady(rus);
            }
        }
        public void onRoomOutBack()
        {
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onRoomOutBack();
            }
        }
        /// <summary>
        /// Builds the array of users who left the room the same way as onRoomChange.
        /// </summary>
        public void onUserRoomOutBack(IntPtr uStat, int num)
        {
            TallaRenRoomUserState[] us = new TallaRenRoomUserState[num];
            for (int i = 0; i < num; i++)
            {
                TallaRenEngineNativeListener.S_UTallaRenUser ru = (TallaRenEngineNativeListener.S_UTallaRenUser)Marshal.PtrToStructure(new IntPtr(uStat.ToInt64() + i * Marshal.SizeOf(typeof(TallaRenEngineNativeListener.S_UTallaRenUser))), typeof(TallaRenEngineNativeListener.S_UTallaRenUser));
                us[i] = new TallaRenRoomUserState();
                us[i].roleID = ru.roleId;
                us[i].state = ru.state;
                us[i].userID = ru.useId;
            }
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onUserRoomOutBack(us);
            }
        }

        /// <summary>
        /// The order ID arrives as a buffer struct and is decoded as UTF-8 once for each listener.
        /// </summary>
        private void onOrderStatus(IntPtr orderID, int status)
        {
            TallaRenEngineNativeListener.S_UTallaRenBuf buf = (TallaRenEngineNativeListener.S_UTallaRenBuf)Marshal.PtrToStructure(orderID, typeof(TallaRenEngineNativeListener.S_UTallaRenBuf));
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                byte[] bytes = BufToBytes(buf);
                l.onOrderStatus(System.Text.Encoding.UTF8.GetString(bytes), status);
            }
        }

        /// <summary>
        /// Copies num product structs with the same pointer stepping; here the count comes first
        /// and the pointer second, unlike the other array callbacks.
        /// </summary>
        private void onGotMyPacket(int num, IntPtr products)
        {
            TallaRenProduct[] ps = new TallaRenProduct[num];
            for (int i = 0; i < num; i++)
            {
                TallaRenEngineNativeListener.S_UTallaRenProduct p = (TallaRenEngineNativeListener.S_UTallaRenProduct)Marshal.PtrToStructure(new IntPtr(products.ToInt64() + i * Marshal.SizeOf(typeof(TallaRenEngineNativeListener.S_UTallaRenProduct))), typeof(TallaRenEngineNativeListener.S_UTallaRenProduct));
                ps[i] = new TallaRenProduct();
                ps[i].buyTimeEnd = p.buyTimeEnd;
                ps[i].buyTimeStart = p.buyTimeStart;
                ps[i].count = p.i32Count;
                ps[i].gameID = p.i32GameID;
                ps[i].lockCount = p.i32LockCount;
                ps[i].productID = p.i32ProductID;
                ps[i].type = p.i32Type;
                ps[i].timeExpire = p.timeExpire;
            }
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onGotMyPacket(ps);
            }
        }

        private void onPayComplete(int code)
        {
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onPayComplete(code);
            }
        }

        /// <summary>
        /// For each of count field structs, maps playNum to onlinePlayUserCount and userNum to
        /// onlineUserCount.
        /// </summary>
        private void onGotFieldInfo(int count, IntPtr ptr)
        {
            Debug.Log("onGotFieldInfo" + count);
            BattleFields[] mFields = new BattleFields[count];
            for (int i = 0; i < count; i++)
            {
                TallaRenEngineNativeListener.S_UTallaRenFieldInfo fld = (TallaRenEngineNativeListener.S_UTallaRenFieldInfo)Marshal.PtrToStructure(new IntPtr(ptr.ToInt64() + i * Marshal.SizeOf(typeof(TallaRenEngineNativeListener.S_UTallaRenFieldInfo))), typeof(TallaRenEngineNativeListener.S_UTallaRenFieldInfo));
                mFields[i] = new BattleFields();
                mFields[i].fieldID = fld.fieldID;
                mFields[i].onlinePlayUserCount = fld.playNum;
                mFields[i].onlineUserCount = fld.userNum;
            }
            foreach (ITallaRenEngineListener l in this.listerList)
            {
                l.onGotFieldInfo(mFields);
            }
        }

        /// <summary>
        /// Reads the packet struct from native memory and returns 0 whatever its size is.
        /// </summary>
        private static int handleJsonImp(IntPtr packet)
        {
            TallaRenEngineNativeListener.Packet packetAux = (TallaRenEngineNativeListener.Packet)Marshal.PtrToStructure(packet, typeof(TallaRenEngineNativeListener.Packet));

            if (packetAux.size > 24)
            {
            }

            return 0;
        }

        /// <summary>
        /// The managed layout sent by ref to NativegameOver; the fields are marshalled in
        /// declaration order, so reordering them changes what the native side receives.
        /// </summary>
        public struct S_UTallaRenScore
        {
            public int roundID;
            public int roomID;
            public int userID;
            public int status;
            public int a;
            public int b;
            public int c;
            public int extend_num;
            public int ext0;
            public int ext1;
            public int ext2;
            public int ext3;
            public int ext4;
            public int ext5;
            public int ext6;
            public int ext7;
            public int ext8;
            public int ext9;
        }
    }
}
