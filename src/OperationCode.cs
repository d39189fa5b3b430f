namespace CommonDll
{
    /// <summary>
    /// The byte value of each entry is its position, so new codes go only at the end.
    /// </summary>
    public enum C2SOperationCode : byte
    {
        GetGameConfig = 0 ,     //请求游戏配置
        Logon,                  //登录
        GameEnd,                //游戏结束
        ChangeNickname,         //修改昵称
        GetPaiHangList          //请求排行榜
    }
    public enum S2COperationCode : byte
    {
        GameConfig = 0,         //游戏配置
        LogonSuccess,           //登录成功
        GameEnd,                //游戏结束
        PaiHangList,            //排行榜
        OperationMessage,       //操作提示信息（昵称修改成功等）
        PromptMessage,          //提示信息
    }

}
