/*
 * Mirrors the native matchmaking engine's structures and callback signatures so they can cross the
 * managed/native boundary. Native code hands records back through IntPtr arguments, which managed
 * handlers must turn into these structs. The S_UMatcsVSListener table gathers one delegate per
 * event, so the whole set can be passed to native code as function pointers. No struct declares a
 * layout, so each takes C#'s default sequential layout, and its field order and types must track
 * the native definitions.
 */
using System;
using System.Runtime.InteropServices;

namespace TallaRen {
    public static class TallaRenEngineNativeListener {

        /// <summary>
        /// Cdecl sets the native calling convention for this packet callback, and the int it
        /// returns goes back to native code.
        /// </summary>
        [UnmanagedFunctionPointerAttribute(CallingConvention.Cdecl)]
        public delegate int handlePacket(IntPtr packet);

        /// <summary>
        /// Marshalled inline: size is a plain int followed by a 4096-byte array, so data must be
        /// allocated with 4096 elements before this struct is marshalled to native code.
        /// </summary>
        public struct Packet {
            public int size;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024 * 4)]
            public byte[] data;
        }

        /// <summary>
        /// Three ints make 12 bytes per record under the default layout.
        /// </summary>
        public struct S_UTallaRenUser {
            public int useId;     // 用户ID	
            public int roleId;    // 玩家的角色ID
            public int state;     // 当前角色的等待状态 
        }

        /// <summary>
        /// userid always takes 32 inline slots (128 bytes), whatever num holds.
        /// </summary>
        public struct S_URoomUsers {
            public int roomid;

            public int num;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public int[] userid;
        }


        /// <summary>
        /// Two ints make 8 bytes per record.
        /// </summary>
        public struct S_UTallaRenRoomDelay {
            public int id;                 // 房间号
            public int pingMilSec;                 // 房间的延迟 
        }


        /// <summary>
        /// Eighteen ints in all make one record 72 bytes. If a callback passes a pointer to num
        /// such records, record i starts at the pointer plus i times 72.
        /// </summary>
        public struct S_UTallaRenScore {
            public int roundID;		// 该局ID，联网用
            public int roomID;		// 房间号
            public int userID;		// 用户ID
            public int status;		// 游戏完成的状态，2为完成，1为没完成，0为异常结束
            public int a;            // 成绩，流程，类似三国过关、赛车跑圈数
            public int b;            // 成绩，道具 ，类似三国消灭敌人数，赛车赢得的金币数
            public int c;            // 成绩，时间
            public int extend_num; // 扩展成绩个数 扩到32
            public int ext0;        // 考虑到有的游戏需要记录比上述几个成绩更多的成绩，游戏自己可扩展
            public int ext1;
            public int ext2;
            public int ext3;
            public int ext4;
            public int ext5;
            public int ext6;		// 考虑到有的游戏需要记录比上述几个成绩更多的成绩，游戏自己可扩展
            public int ext7;
            public int ext8;
            public int ext9;
        }

        /// <summary>
        /// Length-prefixed inline buffer of len plus 2048 bytes, 2052 bytes in total; buf must hold
        /// 2048 elements when marshalled to native code.
        /// </summary>
        public struct S_UTallaRenBuf {
            public int len;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024 * 2)]
            public byte[] buf;
        }

        /// <summary>
        /// Four embedded buffers make this struct 4 + 4 × 2052 = 8212 bytes.
        /// </summary>
        public struct S_UTallaRenUserInfo {
            public int userId;                   //! 用户ID
            public S_UTallaRenBuf strToken;       //! 玩家信息， 此为游戏自治信息， 比如:http://img4.imgtn.bdimg.com/it/u=1749450670,3374302876&fm=21&gp=0.jpg, 以进入房间返回 为准
            public S_UTallaRenBuf strNickName;    //! 玩家昵称
            public S_UTallaRenBuf strAvatar;      //! 玩家头像 给头像URL例如：http://img4.imgtn.bdimg.com/it/u=1749450670,3374302876&fm=21&gp=0.jpg
            public S_UTallaRenBuf strOther;       //! json格式的字符串 
        }

        public struct S_UTallaRenChargeOrder {
            public int developerID;		// 开发者id
            public int userID;			// 用户ID 请求的用户id
            public S_UTallaRenBuf token;			// 玩家信息， 此为游戏自治信息， 比如:http://img4.imgtn.bdimg.com/it/u=1749450670,3374302876&fm=21&gp=0.jpg, 以
            public int gameID;				// 游戏uid
            public S_UTallaRenBuf chargePoint;		// 计费点
            public S_UTallaRenBuf openOrderID;		// 交易订单ID
            public S_UTallaRenBuf openExtend;		// 用户自己扩展的字段 游戏方自行更改
            public S_UTallaRenBuf openNotifyURL;		// 支付通知URL 游戏方应用服务器回调中使用

            public int payType; // 支持的支付方式，多个系统根据业务逻辑组合
            public int amount; // 价格 单位为分
            public S_UTallaRenBuf subject; //商品名称
            public S_UTallaRenBuf desciption; //描述
            /// <summary>
            /// Default struct marshalling turns bool into a 4-byte integer, not a single byte, so
            /// the matching native field must be 4 bytes wide.
            /// </summary>
            public bool needSpend; //是否扣款
            public S_UTallaRenBuf  extInfo_3; //包名
            public S_UTallaRenBuf  extInfo_4; //商品名称
        }


        /// <summary>
        /// Under default packing the two Int64 fields align to 8 bytes: five ints end at offset 20,
        /// so buyTimeStart starts at 24, after 4 padding bytes.
        /// </summary>
        public struct S_UTallaRenProduct {
            public int i32ProductID; //! 产品ID
            public int i32GameID;    //! 游戏ID 默认就是当前玩家游戏ID,目前根据不同游戏 做不同区分，平台暂时不向游戏方提供
            public int i32Count;     //! 数量
            public int i32Type;      //! 礼包类型      1永久类型 2锁定类型 3时间类型 默认为1
            public int i32LockCount; //! 锁定类型下，发生锁定的个数
            public Int64 buyTimeStart; //! 购买的时间段起始 时间戳 减0标示在时间段内 都可以购买
            public Int64 buyTimeEnd;   //! 购买的时间段结束 时间戳 减0标示在时间段内 都可以购买
            public int timeExpire;//! 产品有效期 过期结算 单位秒
        }


        /// <summary>
        /// Three ints make 12 bytes per record.
        /// </summary>
        public struct S_UTallaRenFieldInfo
        {
            public int fieldID; //! 试炼场ID
            public int userNum; //! 总人数
            public int playNum; //! 游戏中的人数
        }

        /// <summary>
        /// Each delegate field is marshalled as a native function pointer in declaration order, so
        /// this order is the order native code sees. The delegate instances must stay referenced
        /// from managed code for as long as native code may call them, or the garbage collector can
        /// reclaim them.
        /// </summary>
        public struct S_UMatcsVSListener {
            public S_UMatcsVSListener_onGetUserInfo onGetUserInfo;
            public S_UMatcsVSListener_onLogin onLogin;
            public S_UMatcsVSListener_onErr onErr;
            public S_UMatcsVSListener_onRecv onRecv;
            public S_UMatcsVSListener_onRecvPush onRecvPush;
            public S_UMatcsVSListener_onRecvReliable onRecvReliable;
            public S_UMatcsVSListener_onGameStart onGameStart;
            public S_UMatcsVSListener_onGameOver onGameOver;
            public S_UMatcsVSListener_onRoomDelay onRoomDelay;
            public S_UMatcsVSListener_onRoomIn onRoomIn;
            public S_UMatcsVSListener_onRoomChange onRoomChange;
            public S_UMatcsVSListener_onRoomOwner onRoomOwner;
            public S_UMatcsVSListener_onRoomNum onRoomNum;
            public S_UMatcsVSListener_onMessage onMessage;
            public S_UMatcsVSListener_onLogout onLogout;
            public S_UMatcsVSListener_onUserRoomInBack onUserRoomInBack;
            public S_UMatcsVSListener_onCancelReady onCancelReady;
            public S_UMatcsVSListener_onUserGameReady onUserGameReady;
            public S_UMatcsVSListener_onGameReady onGameReady;
            public S_UMatcsVSListener_onUserCancelReady onUserCancelReady;
            public S_UMatcsVSListener_onRoomOutBack onRoomOutBack;
            public S_UMatcsVSListener_onUserRoomOutBack onUserRoomOutBack;
            public S_UMatcsVSListener_onPayComplete onPayComplete;
            public S_UMatcsVSListener_onGotMyPacket onGotMyPacket;
            public S_UMatcsVSListener_onOrderStatus onOrderStatus;
            public S_UMatcsVSListener_onGotFieldInfo onGotFieldInfo;
        }

        /// <summary>
        /// userinfo is a native pointer and must be copied into a managed struct, for example with
        /// Marshal.PtrToStructure, before use.
        /// </summary>
        public delegate void S_UMatcsVSListener_onGetUserInfo(int returnCode, IntPtr userinfo);

        public delegate void S_UMatcsVSListener_onLogin(int returnCode);

        public delegate void S_UMatcsVSListener_onErr(int ret);

        public delegate void S_UMatcsVSListener_onRecv(int userid, IntPtr msg);

        public delegate void S_UMatcsVSListener_onRecvPush(int id, IntPtr pMsg);

        public delegate void S_UMatcsVSListener_onRecvReliable(int userid, IntPtr msg);

        public delegate void S_UMatcsVSListener_onGameStart(int round_id);

        public delegate void S_UMatcsVSListener_onGameOver(IntPtr score, int num);

        public delegate void S_UMatcsVSListener_onRoomDelay(int room_id, IntPtr delay, int num);

        public delegate void S_UMatcsVSListener_onRoomIn(int ret);

        /// <summary>
        /// uStat and num arrive together here and in the ready, cancel-ready and room-out callbacks
        /// below.
        /// </summary>
        public delegate void S_UMatcsVSListener_onRoomChange(IntPtr uStat, int num);

        public delegate void S_UMatcsVSListener_onRoomOwner(int userid);

        public delegate void S_UMatcsVSListener_onRoomNum(int started_room_num, int readyed_room_num, int normal_room_num);

        public delegate void S_UMatcsVSListener_onMessage(IntPtr msg);

        public delegate void S_UMatcsVSListener_onLogout();

        public delegate void S_UMatcsVSListener_onUserRoomInBack(int roomid, IntPtr uStat, int num);

        public delegate void S_UMatcsVSListener_onCancelReady();

        public delegate void S_UMatcsVSListener_onUserGameReady(IntPtr uStat, int num);

        public delegate void S_UMatcsVSListener_onGameReady();

        public delegate void S_UMatcsVSListener_onUserCancelReady(IntPtr uStat, int num);

        public delegate void S_UMatcsVSListener_onRoomOutBack();

        public delegate void S_UMatcsVSListener_onUserRoomOutBack(IntPtr uStat, int num);

        public delegate void S_UMatcsVSListener_onPayComplete(int code);

        public delegate void S_UMatcsVSListener_onGotMyPacket(int count, IntPtr products);

        /// <summary>
        /// orderID arrives as a pointer rather than a managed string, so the handler must convert
        /// it itself.
        /// </summary>
        public delegate void S_UMatcsVSListener_onOrderStatus(IntPtr orderID, int status);

        /// <summary>
        /// pInfo comes with count, and each S_UTallaRenFieldInfo it refers to is 12 bytes.
        /// </summary>
        public delegate void S_UMatcsVSListener_onGotFieldInfo(int count, IntPtr pInfo);
    }

}
