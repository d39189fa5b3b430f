/*
 * Runs both sides of a logon exchange in one process. The client packs a logon message into a
 * byte-keyed dictionary, and the server unpacks it. The server then answers with packed
 * game-config and leaderboard messages, which the client unpacks before printing each rank. Only
 * the MD5 digest of the password is packed, not the plain text.
 */
using System;
using System.Collections.Generic;
using CommonDll;

// Client: pack a logon to send under C2SOperationCode.Logon.
var logon = new C2SLogon { username = "player1", password = CommonFunction.MD5Code("secret") };
Dictionary<byte, object> request = CommonFunction.ToDictionary(logon);
Console.WriteLine($"client -> {C2SOperationCode.Logon}: {request.Count} fields");

// Server: unpack the logon, answer with the game config and the leaderboard.
var received = new C2SLogon();
CommonFunction.ParseDictionary(request, ref received);
Console.WriteLine($"server <- {received.username} / {received.password}");
var config = new S2CGameConfig { ServerVersion = CommonDefine.ServerVersion, ShowAdTimeSpace = CommonDefine.ShowAdTimeSpace };
// Leaderboard entries are packed one by one into dictionaries before the list itself is packed, so
// a reader must parse each entry again; zongPaiHangList is an empty array rather than null.
var list = new S2CPaiHangList
{
    jinRiPaiHangList = new[]
    {
        CommonFunction.ToDictionary(new S2CPaiMing { userid = 1, nickname = received.username, score = 123456 }),
        CommonFunction.ToDictionary(new S2CPaiMing { userid = 2, nickname = "player2", score = 9800 })
    },
    zongPaiHangList = new Dictionary<byte, object>[0]
};
Dictionary<byte, object> configReply = CommonFunction.ToDictionary(config);
Dictionary<byte, object> listReply = CommonFunction.ToDictionary(list);

// Client: unpack both answers and show the ranks.
var gotConfig = new S2CGameConfig();
CommonFunction.ParseDictionary(configReply, ref gotConfig);
Console.WriteLine($"client <- {S2COperationCode.GameConfig}: version {gotConfig.ServerVersion}, ad every {gotConfig.ShowAdTimeSpace}");
var gotList = new S2CPaiHangList();
CommonFunction.ParseDictionary(listReply, ref gotList);
Console.WriteLine($"client <- {S2COperationCode.PaiHangList}:");
// Only jinRiPaiHangList is walked, and each of its entries is still a dictionary that needs its
// own ParseDictionary into a fresh S2CPaiMing.
for (int i = 0; i < gotList.jinRiPaiHangList.Length; i++)
{
    var rank = new S2CPaiMing();
    CommonFunction.ParseDictionary(gotList.jinRiPaiHangList[i], ref rank);
    Console.WriteLine($"  {i + 1}. {rank.nickname} {CommonFunction.NumberToString(rank.score)}");
}
