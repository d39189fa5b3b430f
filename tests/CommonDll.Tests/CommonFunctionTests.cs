/*
 * Unit tests that pin CommonFunction's behaviour. They check that random draws keep their ranges
 * and weights, that the digit-string cipher round-trips, and that MD5 and number formatting give
 * fixed strings. They also check that attribute lookup finds or misses, and that each message type
 * survives packing to a dictionary and back through the RoundTrip helper.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CommonDll;
using Xunit;

public class CommonFunctionTests
{
    /// <summary>
    /// Enough draws that every value of RandomInt(1, 3) shows up and the weighted count lands
    /// inside its tolerance band.
    /// </summary>
    private const int Draws = 4000;

    private class Described
    {
        [Description("score")]
        public int score = 0;
        public int plain = 0;
    }

    [Fact]
    public void RandomDrawsKeepTheirRanges()
    {
        var seen = new HashSet<int>();
        int ones = 0;
        for (int n = 0; n < Draws; n++)
        {
            int i = CommonFunction.RandomInt(1, 3);
            Assert.InRange(i, 1, 3);
            seen.Add(i);
            Assert.False(CommonFunction.RandomHit(0f));
            Assert.True(CommonFunction.RandomHit(1f));
            // Index 1 has zero weight here, so it must never be returned; in the next line all
            // weight sits on index 1, so it must always be returned.
            Assert.NotEqual(1, CommonFunction.RandomHit(new double[] { 0.5, 0, 0.5 }));
            Assert.Equal(1, CommonFunction.RandomHit(new double[] { 0, 1, 0 }));
            Assert.InRange(CommonFunction.RandomWeightHit(1, 10, 2), 1, 10);
            // 0^1 weighs nothing; reversed, that weight falls on the value 1
            Assert.Equal(0, CommonFunction.RandomWeightHit(0, 1));
            if (CommonFunction.RandomWeightHit(1, 2, 0.5f) == 1) ones++;
        }
        // weights 1 and 2^0.5, reversed: the value 1 comes 2^0.5 / (1 + 2^0.5) = 58.6% of the time
        Assert.InRange(ones, 2150, 2540);
        Assert.Equal(new[] { 1, 2, 3 }, new SortedSet<int>(seen));
        Assert.Equal(7, CommonFunction.RandomInt(7, 7));
        Assert.Equal(5, CommonFunction.RandomWeightHit(5, 5));
    }

    [Fact]
    public void EnCryptGivesThreeDigitsAByteAndDeCryptReverses()
    {
        Assert.Equal("003066", CommonFunction.EnCrypt("AB", "B"));
        string cipher = CommonFunction.EnCrypt("user:42 pass", "key");
        // "user:42 pass" is 12 ASCII bytes, and at three digits each that gives 36 characters.
        Assert.Equal(36, cipher.Length);
        Assert.Equal("user:42 pass", CommonFunction.DeCrypt(cipher, "key"));
        // Multi-byte characters must round-trip as well.
        Assert.Equal("玩家", CommonFunction.DeCrypt(CommonFunction.EnCrypt("玩家", "key"), "key"));
        Assert.Equal("", CommonFunction.DeCrypt("0030", "B"));
    }

    [Fact]
    public void MD5CodeIsUpperHexOfUtf8()
    {
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", CommonFunction.MD5Code("abc"));
    }

    [Fact]
    public void NumbersForDisplay()
    {
        // 2.99999 is taken as 3 but 2.9999 drops to 2, so only values very close below an integer
        // round up and the rest are cut down.
        Assert.Equal(3, CommonFunction.NumberToInt(2.99999));
        Assert.Equal(2, CommonFunction.NumberToInt(2.9999));
        Assert.Equal("9999", CommonFunction.NumberToString(9999));
        Assert.Equal("2万", CommonFunction.NumberToString(20000));
        // From 10000 up, the part after 万 is padded to four digits, as 10005 giving 1万0005 shows.
        Assert.Equal("1万2345", CommonFunction.NumberToString(12345));
        Assert.Equal("1万0005", CommonFunction.NumberToString(10005));
    }

    [Fact]
    public void GetCustomAttributeFindsItOrGivesNull()
    {
        // Relies on GetFields returning score before plain, in declaration order.
        var fields = typeof(Described).GetFields();
        Assert.Equal("score", CommonFunction.GetCustomAttribute<DescriptionAttribute>(fields[0]).Description);
        Assert.Null(CommonFunction.GetCustomAttribute<DescriptionAttribute>(fields[1]));
    }

    [Fact]
    public void MessagesPackByFieldIndexAndUnpack()
    {
        var logon = new C2SLogon { username = "ann", password = CommonFunction.MD5Code("pw") };
        Dictionary<byte, object> sent = CommonFunction.ToDictionary(logon);
        // Key 0 holds username, the first field of C2SLogon.
        Assert.Equal("ann", sent[0]);
        Assert.Equal(logon, RoundTrip(logon));

        var config = new S2CGameConfig { ServerVersion = CommonDefine.ServerVersion, ShowAdTimeSpace = CommonDefine.ShowAdTimeSpace };
        Assert.Equal(config, RoundTrip(config));

        var prompt = new S2CPromptMessage { messageType = enPromptMessageType.SuccessMessage, messageText = "ok" };
        Assert.Equal(prompt, RoundTrip(prompt));

        var rank = new S2CPaiMing { userid = 7, nickname = "bo", score = 12345 };
        var list = new S2CPaiHangList
        {
            jinRiPaiHangList = new[] { CommonFunction.ToDictionary(rank) },
            zongPaiHangList = new Dictionary<byte, object>[0]
        };
        S2CPaiHangList gotList = RoundTrip(list);
        var gotRank = new S2CPaiMing();
        // jinRiPaiHangList comes back as packed dictionaries, so each entry is parsed again into
        // its own message.
        CommonFunction.ParseDictionary(gotList.jinRiPaiHangList[0], ref gotRank);
        Assert.Equal(rank, gotRank);
        Assert.Empty(gotList.zongPaiHangList);
    }

    private static T RoundTrip<T>(T message) where T : new()
    {
        // ParseDictionary fills a caller-made instance through ref, which is why T must have a
        // parameterless constructor.
        var got = new T();
        CommonFunction.ParseDictionary(CommonFunction.ToDictionary(message), ref got);
        return got;
    }
}
