/*
 * Receives callbacks from the TallaRen engine and turns most of them into text for the showMessage
 * handler on the TallaRenUnityScript instance, plus an optional MessageSender delegate. A few
 * callbacks also drive the match. A user-info reply stores the local user and enters the lobby,
 * and a successful lobby reply enters a room. A room user change marks the local player ready and,
 * for the room master, starts the game once every listed player is ready. myUserID and
 * roomMasterID are written by earlier callbacks and read by onRoomUsersChanged, so user info and
 * master changes must arrive before the ready and start logic can match anyone.
 */
using System;
using System.Text;
using TallaRen;
using UnityEngine;

public class Unity3DITallaRenEngineListener : ITallaRenEngineListener  
{ 
	/// <summary>
	/// Optional extra receiver that gets the same text as each sendMessage call;
	/// sendMessagToMainThread does not pass its text to it.
	/// </summary>
	public delegate void MessageSender(string msg);

	/// <summary>
	/// Stays null when the parameterless constructor is used, and sendMessage then only reaches the
	/// Unity script.
	/// </summary>
	private MessageSender sender;


	public Unity3DITallaRenEngineListener()
	{
	}
	public Unity3DITallaRenEngineListener(MessageSender sender)
	{
		this.sender = sender;
	}
	/// <summary>
	/// Remains 0 until onGetUserInfo stores the local ID; onRoomUsersChanged compares every room
	/// entry against it to tell the local player from the rival.
	/// </summary>
	public int myUserID = 0;
	/// <summary>
	/// Set by onRoomMasterChanged; only the local player whose ID equals this value calls
	/// gameStart.
	/// </summary>
	public int roomMasterID = 0;
	/// <summary>
	/// Queues the SendMessage call as a closure through Loom.QueueOnMainThread instead of calling
	/// it at once; the lobby, error and user-info callbacks use this path.
	/// </summary>
	public void sendMessagToMainThread(string msg) {
		Loom.QueueOnMainThread(()=> {
            TallaRenUnityScript.getInstance().SendMessage("showMessage", msg);
            });
	}

	/// <summary>
	/// Calls SendMessage right away on the calling thread, then the delegate if one was supplied.
	/// </summary>
	public void sendMessage(string msg) {
		TallaRenUnityScript.getInstance().SendMessage("showMessage", msg);
		if (sender != null) {
			sender(msg);
		}
	}
	public void onDataReceived(int pUserid, byte[] pData)
	{
		// The payload is decoded with Encoding.ASCII, so any byte above 127 comes out as '?' in
		// both the log text and the forwarded string.
		sendMessage("recv a data package from " + pUserid + ":" + Encoding.ASCII.GetString(pData));
	    // Only the decoded text reaches OnDataRecv; the sender's user ID is dropped here.
	    TallaRenUnityScript.getInstance().OnDataRecv(Encoding.ASCII.GetString(pData));
	}

	public void onRecvPush(int cmd, byte[] pData)
	{ 
	}

	public void onEnterLobbyRsp(int responseCode)
    {
		Debug.Log("onEnterLobbyRsp:" + responseCode);
		// On success the room request with 0 is issued immediately, and its result comes back
		// through onEnterRoom.
		if (TallaRenEngine.ERRCODE_OK == responseCode)
		{
			sendMessagToMainThread("login success, then enter the room...");
			TallaRenEngine.getInstance().enterRoom(0);
		}
		else
		{
			
			sendMessagToMainThread("login fail errcode:" + responseCode);
		}
	}

	public void onEnterRoom(int pRet)
    {
		sendMessage("onEnterRoom:" + pRet);
	}

	public void onError(int pErrorCode)
    {
		sendMessagToMainThread("onError:" + pErrorCode);
	}

	public void onExitLobby()
    {
		sendMessage("onExitLobby:");
	}

	public void onGameOver(TallaRenScore[] pScore)
	{
        Debug.Log(" >>> onGameOver " + pScore.Length);
		sendMessage("TallaRenScore:" + pScore);
	}

	public void onGameResult(int pResultCode, TallaRenScore[] pScores, string pMessage)
	{
		sendMessage("onGameResult:" + pMessage);
	}

	public void onGameStart(int pRoundID)
	{
		sendMessage("onGameStart:" + pRoundID);
        TallaRenUnityScript.getInstance().OnStartCallback();
	}

	public void onGetBattleFieldsResponse(int pResultCode, BattleFields[] pFields, string pMessage)
	{
		sendMessage("onGetBattleFieldsResponse:" + pMessage);
	}

	public void onQueryRoomNum(int pStartNum, int pReadyNum, int pNormalNum)
	{
		sendMessage("onQueryRoomNum:" + pNormalNum);
	}

	public void onRoomDelay(TallaRenRoomDelay[] pTallaRenRoomDelay)
	{
		sendMessage("onRoomDelay:" + pTallaRenRoomDelay); 
	}

	public void onRoomDetailChanged(TallaRenRoom pRoom)
	{
		sendMessage("onRoomDetailChanged:" + pRoom);
	}

	public void onRoomListChanged(int pTotalPage, int pCurrentPage, TallaRenRoom pRoom)
	{
		sendMessage("onRoomListChanged:" + pRoom);
	}

	public void onRoomMasterChanged(int pMasterUserID)
	{
		sendMessage("onRoomMasterChanged:" + pMasterUserID);
		roomMasterID = pMasterUserID;
	}

	/// <summary>
	/// Walks every user state once. The local player at state 0 calls gameReady and sets
	/// s_I_Am_Ready. The local player at state 1 who is also room master starts the game when
	/// isOtherReady holds. Every other entry becomes the rival. Example: states {me,1} and
	/// {rival,1} with me as master reach gameStart.
	/// </summary>
	public void onRoomUsersChanged(TallaRenRoomUserState[] pTallaRenRoomUserStates)
	{
		string msg = "changed:" + "\n";
		foreach (TallaRenRoomUserState state in pTallaRenRoomUserStates)
		{
			msg += "userid:" + state.userID + " state:[" + state.state + "]\n";
			if (myUserID == state.userID)
			{ 
				// The ready flag on the Unity side is set at the same moment gameReady is
				// requested, without waiting for any reply.
				if (state.state == TallaRenEngine.ROOM_USER_STATE_NONE)
				{
					TallaRenEngine.getInstance().gameReady();
					TallaRenUnityScript.s_I_Am_Ready = true;
				}
				if (state.state == TallaRenEngine.ROOM_USER_STATE_READY && state.userID == roomMasterID)
				{
					if (isOtherReady(pTallaRenRoomUserStates))
				    {
					    TallaRenEngine.getInstance().gameStart();
				    }
				}
			}
			else
			{
				// A fresh TallaRenUser holding only the ID replaces the previous rival each time,
				// so with several other users the last one listed wins.
				TallaRenUnityScript.s_mRival = new TallaRenUser();
				TallaRenUnityScript.s_mRival.userID = state.userID;
			}
        }
		Debug.Log("TallaRenRoomUserStates:" + msg);
		sendMessage(msg);
	}

	/// <summary>
	/// Checks every entry, including the local player's. It returns false for null or fewer than
	/// two entries, and true only when all entries are at state 1.
	/// </summary>
	private bool isOtherReady(TallaRenRoomUserState[] pTallaRenRoomUserStates)
	{
		if (pTallaRenRoomUserStates == null || pTallaRenRoomUserStates.Length < 2)
		{
			return false;
		}
		foreach (TallaRenRoomUserState state in pTallaRenRoomUserStates)
		{
			if (state.state != TallaRenEngine.ROOM_USER_STATE_READY)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Stores the ID in myUserID and in the TallaRenUnityScript statics before calling enterLobby,
	/// so the ready logic can recognise the local player once room events start.
	/// </summary>
	public void onGetUserInfo (int returnCode, TallaRenUser userinfo)
	{
		sendMessagToMainThread("onGetUserInfo userid::" + userinfo.userID);
        Debug.Log("enterLobby:"+ TallaRenUnityScript.DevelopID+","+ userinfo.userID+","+ TallaRenUnityScript.GameID+","+ TallaRenUnityScript.GameVersion);
        TallaRenUnityScript.s_iUserID = userinfo.userID;
        TallaRenUnityScript.s_bGotUserInfo = true;
        TallaRenUnityScript.s_mUser = TrimRight(userinfo);
        myUserID = userinfo.userID;
        TallaRenEngine.getInstance().enterLobby(TallaRenUnityScript.DevelopID, userinfo.userID, TallaRenUnityScript.GameID, TallaRenUnityScript.GameVersion);
        sendMessagToMainThread("userid=" + userinfo.userID);
    }

    /// <summary>
    /// Cuts userName and avatar at the first NUL character, so "bob\0\0" becomes "bob" and "\0\0"
    /// becomes ""; a missing (null) name or avatar stays null.
    /// </summary>
    public TallaRenUser TrimRight(TallaRenUser user)
    {
        TallaRenUser newUser=user; 
           if (user.userName?.IndexOf('\0')>=0)
                newUser.userName = user.userName.Substring(0,user.userName.IndexOf('\0'));
            if (user.avatar?.IndexOf('\0') >= 0)
                newUser.avatar = user.avatar.Substring(0, user.avatar.IndexOf('\0'));
        return newUser;
    }

    public void onCancelReady() {
        sendMessage("onCancelReady");
    }
    public void onUserGameReady(TallaRenRoomUserState[] stat) {
        sendMessage("onUserGameReady");
    }
    public void onGameReady() {
        sendMessage("onGameReady");
    }
    public void onUserCancelReady(TallaRenRoomUserState[] stat) {
        sendMessage("onUserCancelReady");
    }
    public void onRoomOutBack() {
        sendMessage("onRoomOutBack");
    }
    public void onUserRoomOutBack(TallaRenRoomUserState[] stat) {
        string msg = string.Empty;
        foreach (TallaRenRoomUserState state in stat) {
            msg += "userid:" + state.userID + " state:[" + state.state + "]\n";
        }
        sendMessage("onUserRoomOutBack\n"+msg+"\n stat.length="+stat.Length);
        // Exactly two listed states clear isRivalDie; any other count, one or three, sets it.
        if (stat.Length == 2)
            TallaRenUnityScript.isRivalDie = false;
        else
            TallaRenUnityScript.isRivalDie = true;
        Debug.Log("isRivalDie="+TallaRenUnityScript.isRivalDie);
    }
    public void onUserRoomInBack(int roomID,TallaRenRoomUserState[] stat) {
        sendMessage("onUserRoomInBack");
    }

    public void onPayComplete(int code) {
        sendMessage("onPayComplete " + (code == 0 ? "success" : "fail"));
    }
    public void onGotMyPacket(int count, IntPtr products) {
        sendMessage("onGotMyPacket");
    }
    public void onOrderStatus(IntPtr orderID, int status) {
        sendMessage("onGotMyPacket");
    }
    public void onGotMyPacket(TallaRenProduct[] products) {
        sendMessage("has "+products.Length+" products");
    }
    public void onOrderStatus(string orderID, int status){
        sendMessage("orderID "+orderID+" status is "+status);
    }
    /// <summary>
    /// Sends one summary line with the field count, then one line per field with its playing and
    /// online user counts.
    /// </summary>
    public void onGotFieldInfo(BattleFields[] fields) {
        sendMessage("FieldInfo:" + fields.Length);
        foreach (BattleFields field in fields)
        {
            sendMessage("field " + field.fieldID + "  playing: " + field.onlinePlayUserCount + " online:"+field.onlineUserCount);
        }
    }
}
