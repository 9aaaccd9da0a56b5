/*
 * The managed records the matchmaking engine hands to its listeners and takes from the game: room
 * user states, users, scores, products, battle fields, charge orders, the engine configuration and
 * the host application handle. Their fields mirror the native S_UTallaRen... structs.
 */
using System;

namespace TallaRen {
    public class TallaRenRoomUserState {
        public int userID;
        public int roleID;
        public int state;
    }

    public class TallaRenUser {
        public int userID;
        public string token;
        public string userName;
        public string avatar;
        public string other;
    }

    public class TallaRenRoomUser {
        public int userID;
    }

    public class TallaRenScore {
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

    public class TallaRenRoomDelay {
        public int id;
        public int pingMilSec;
    }

    public class TallaRenRoom {
    }

    public class TallaRenProduct {
        public int productID;
        public int gameID;
        public int count;
        public int type;
        public int lockCount;
        public Int64 buyTimeStart;
        public Int64 buyTimeEnd;
        public int timeExpire;
    }

    public class BattleFields {
        public int fieldID;
        public int onlineUserCount;
        public int onlinePlayUserCount;
    }

    public class ChargeOrder {
        public int developerID;
        public int userID;
        public string token;
        public int gameID;
        public string openExtend;
        public string openNotifyURL;
        public int payType;
        public int amount;
        public string subject;
        public string desciption;
        public bool needSpend;
        public string extInfo_3;
        public string extInfo_4;
    }

    /// <summary>
    /// Engine settings; only the debug mode is passed on to the native init.
    /// </summary>
    public class TallaRenEngineConfigBuilder {
        private int mode;

        public static TallaRenEngineConfigBuilder getDefault() {
            return new TallaRenEngineConfigBuilder();
        }

        public TallaRenEngineConfigBuilder setMode(int pMode) {
            mode = pMode;
            return this;
        }

        public int getMode() {
            return mode;
        }
    }

    /// <summary>
    /// The host application handle init takes on other platforms; callers pass null.
    /// </summary>
    public class Application {
    }
}
