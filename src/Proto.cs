/*
 * Defines the message payload structs, named to pair with the C2S and S2C operation codes. When
 * passed through ToDictionary each field is keyed by its position, so field order within a struct
 * is part of the message format and reordering fields changes the keys.
 */
using System.Collections.Generic;

namespace CommonDll
{
    public struct C2SLogon
    {
        public string username;
        public string password;
    }

    public struct C2SGameEnd
    {
        /// <summary>
        /// 得分
        /// </summary>
        public int score;
    }

    public struct C2SChangeNickname
    {
        public string nickname;
    }

    public struct S2CGameConfig
    {
        /// <summary>
        /// Both fields are bytes, matching the same-named settings in CommonDefine.
        /// </summary>
        public byte ServerVersion;
        public byte ShowAdTimeSpace;
    }

    public struct S2CUserInfo
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public int userid;
        /// <summary>
        /// 昵称
        /// </summary>
        public string nickname;
        /// <summary>
        /// 用户历史最高分
        /// </summary>
        public int bestScore;
        /// <summary>
        /// 用户今日最高分
        /// </summary>
        public int jinRiScore;
        /// <summary>
        /// 用户今日最高分排名
        /// </summary>
        public int jinRiPaiMing;
    }

    public struct S2CPaiMing
    {
        public int userid;
        public string nickname;
        public int score;
    }

    public struct S2CGameEnd
    {
        /// <summary>
        /// 当局排名
        /// </summary>
        public int currentPaiMing;
        /// <summary>
        /// 今日排名
        /// </summary>
        public int jinRiPaiMing;
        /// <summary>
        /// 总排名
        /// </summary>
        public int gamePaiMing;
    }

    public struct S2CPaiHangList
    {
        /// <summary>
        /// Each entry has the byte-keyed shape that ToDictionary returns.
        /// </summary>
        public Dictionary<byte, object>[] jinRiPaiHangList;
        public Dictionary<byte, object>[] zongPaiHangList;
    }

    /// <summary>
    /// Backed by byte, so each value fits in one byte; ChangeNicknameSuccess is 0 and
    /// ChangeNicknameFail is 1.
    /// </summary>
    public enum enOperationMessageType : byte
    {
        ChangeNicknameSuccess,      //修改昵称成功
        ChangeNicknameFail,         //昵称修改失败
    }
    public struct S2COperationMessage
    {
        public enOperationMessageType messageType;
    }

    /// <summary>
    /// ErrorMessage is 0 and SuccessMessage is 1, held in one byte.
    /// </summary>
    public enum enPromptMessageType : byte
    {
        ErrorMessage,
        SuccessMessage
    }
    public struct S2CPromptMessage
    {
        public enPromptMessageType messageType;
        public string messageText;
    }
}
