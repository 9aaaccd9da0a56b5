/*
 * Defines the managed callbacks a game implements to hear from the matchmaking engine: lobby entry
 * and exit, room entry, membership, readiness and ownership, game start, data, results, errors,
 * payments and product queries. Parameters are managed arrays, strings and byte arrays rather than
 * the native pointers of the low-level callbacks.
 */
namespace TallaRen {
    public interface ITallaRenEngineListener {

        void onEnterLobbyRsp(int responseCode);

        void onGameStart(int pRoundID);

        void onRoomMasterChanged(int pMasterUserID);

        void onEnterRoom(int roomID);

        void onRoomUsersChanged(TallaRenRoomUserState[] pTallaRenRoomUserStates);

        void onRoomDelay(TallaRenRoomDelay[] pTallaRenRoomDelay);

        void onGameOver(TallaRenScore[] pScore);

        /// <summary>
        /// Unlike onGameOver, this callback also carries a result code and a message string.
        /// </summary>
        void onGameResult(int pResultCode, TallaRenScore[] pScores, string pMessage);

        void onDataReceived(int pUserid, byte[] pData);

        void onRecvPush(int cmd, byte[] pData);

        void onError(int pErrorCode);

        void onExitLobby();

        void onGetUserInfo(int returnCode, TallaRenUser userinfo);

        void onCancelReady();

        void onUserGameReady(TallaRenRoomUserState[] stat);

        void onGameReady();

        void onUserCancelReady(TallaRenRoomUserState[] stat);

        void onRoomOutBack();

        void onUserRoomOutBack(TallaRenRoomUserState[] stat);

        void onUserRoomInBack(int roomID, TallaRenRoomUserState[] stat);

        void onPayComplete(int code);

        void onGotMyPacket(TallaRenProduct[] products);

        void onOrderStatus(string orderID, int status);

        void onGotFieldInfo(BattleFields[] fields);
    }
}
