/*
 * Holds shared static settings: version and ad interval bytes, username, password and nickname
 * lengths, and PaiHang counts.
 */
namespace CommonDll
{
    public class CommonDefine
    {
        public static byte ServerVersion = 1;
        public static byte ShowAdTimeSpace = 30;
        public static int UsernameLength = 100;
        public static int PasswordLength = 32;
        public static int NicknameLength = 50;
        public static int PaiHangCount = 100;
        public static int JinRiPaiHangCount = 1000;
    }
}
