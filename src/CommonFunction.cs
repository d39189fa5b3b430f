/*
 * Supplies static helpers for random draws, a byte-XOR text cipher, MD5 hashing, number formatting
 * and reflection-based object-to-dictionary conversion. The random helpers share one draw in
 * 1..1000000 from RandomInt, and EnCrypt and DeCrypt both use XOR, so the same key reverses the
 * transform.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

namespace CommonDll
{
    public class CommonFunction
    {
        /// <summary>
        /// Both ends are included, since Random.Next excludes its upper bound.
        /// </summary>
        public static int RandomInt(int min, int max)
        {
            Random r = new Random(Guid.NewGuid().GetHashCode());
            return r.Next(min, max + 1);
        }

        public static bool RandomHit(float rate)
        {
            int maxRandom = 1000000;
            int rand = RandomInt(1, maxRandom);
            // Rate 0.25 hits when the draw is at most 250000.
            if (rand <= rate * maxRandom) return true;
            else return false;
        }

        /// <summary>
        /// Rates are consecutive slices of the draw range: with {0.2, 0.5, 0.3}, a draw of 600000
        /// passes slice 0 (to 200000) and lands in slice 1 (to 700000); if the rates sum below 1
        /// and the draw falls past them, 0 is returned.
        /// </summary>
        public static int RandomHit(double[] rates)
        {
            int maxRandom = 1000000;
            int rand = RandomInt(1, maxRandom);
            int lastRate = 0;
            for (int i = 0; i < rates.Length; i++)
            {
                if (rand <= rates[i] * maxRandom + lastRate)
                    return i;
                lastRate = (int)(lastRate + rates[i] * maxRandom);
            }
            return 0;
        }

        public static int RandomWeightHit(int min, int max, float weight = 1)
        {
            double all = 0;
            for (int i = min; i <= max; i++)
            {
                all += Math.Pow(i, weight);
            }
            double[] rates = new double[(max - min + 1)];
            for (int i = min; i <= max; i++)
            {
                // Reversed so smaller values come out more often: min 1, max 3, weight 1 gives 1,
                // 2, 3 with chances 3/6, 2/6, 1/6.
                rates[max - i] = Math.Pow(i, weight) / all;   //反向
            }
            return RandomHit(rates) + min;
        }

        /// <summary>
        /// Changes the array in place; applying it twice with the same key restores the bytes.
        /// </summary>
        private static byte[] XOR(byte[] strArray, string key)
        {
            //将key密钥使用Unicode编码  转换成对应的字节数组
            byte[] keyArray = System.Text.Encoding.Unicode.GetBytes(key);
            for (int i = 0; i < strArray.Length; i++)
            {
                strArray[i] = (byte)(strArray[i] ^ keyArray[i % keyArray.Length]);
            }
            //返回加密后的字节数组
            return strArray;
        }

        public static string EnCrypt(string strSource, string key)
        {
            //将需要加密的字符串以系统默认编码编码成字节数组，再通过密钥加密
            byte[] dstBytes = XOR(Encoding.Default.GetBytes(strSource), key);
            //strEn为加密之后的的字符串
            string strEn = string.Empty;
            // Each byte becomes three decimal digits, so 7 is written as 007.
            foreach (byte b in dstBytes)
                strEn += string.Format("{0:D3}", b);
            return strEn;
        }

        public static string DeCrypt(string strDest, string key)
        {
            // Input that does not split into three-digit groups yields an empty string.
            if (0 != strDest.Length % 3)
            {
                return string.Empty;
            }
            //strDest是密文，先转换为byte数组
            int dstLen = strDest.Length / 3;
            byte[] dstBytes = new byte[dstLen];
            for (int i = 0; i < dstLen; i++)
                dstBytes[i] = Convert.ToByte(strDest.Substring(i * 3, 3));
            //解密后再将byte数组转换为string
            return Encoding.Default.GetString(XOR(dstBytes, key));
        }
        public static string MD5Code(string text)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] byteArr = md5.ComputeHash(UTF8Encoding.UTF8.GetBytes(text));
            // Dashes from BitConverter are removed, leaving 32 uppercase hex characters.
            return BitConverter.ToString(byteArr).Replace("-", "");
        }

        public static int NumberToInt(double number)
        {
            number = number * 10000;
            // Rounds at the fourth decimal, then truncates: 2.99996 gives 3, 2.5 gives 2.
            return (int)(Math.Round(number) / 10000);
        }

        public static string NumberToString(Int64 number)
        {
            string w = number.ToString();
            // 123456 gives 12万3456, 120005 gives 12万0005, 120000 gives 12万.
            if (number >= 10000)
            {
                int big = (int)(number / 10000);
                int xiao = (int)(number % 10000);
                w = big + "万";
                if (xiao != 0)
                    w += xiao.ToString("D4");
            }
            return w;
        }

        public static T GetCustomAttribute<T>(System.Reflection.FieldInfo fieldInfo) where T : Attribute
        {
            object[] aAttributes = fieldInfo.GetCustomAttributes(typeof(T), false);
            for (int k = 0; k < aAttributes.Length; k++)
            {
                object attribute = aAttributes[k];
                if (attribute is T)
                    return (T)attribute;
            }
            return null;
        }

        public static Dictionary<byte, object> ToDictionary(object obj)
        {
            Dictionary<byte, object> dictionary = new Dictionary<byte, object>();
            System.Reflection.FieldInfo[] FieldInfoCollection = obj.GetType().GetFields();
            // Each field's position in GetFields becomes its key, which ParseDictionary reads back
            // in the same order.
            for (byte i = 0; i < FieldInfoCollection.Length; i++)
            {
                object data = FieldInfoCollection[i].GetValue(obj);
                dictionary.Add(i, data);
            }
            return dictionary;
        }

        public static void ParseDictionary<T>(Dictionary<byte, object> data, ref T obj)
        {
            System.Reflection.FieldInfo[] FieldInfoCollection = obj.GetType().GetFields();
            // Boxing once lets SetValue change a struct T in a single copy that is then unboxed
            // into obj; a missing key throws.
            object v_obj = obj;
            for (byte i = 0; i < FieldInfoCollection.Length; i++)
            {
                object value = data[i];
                FieldInfoCollection[i].SetValue(v_obj, value);
            }
            obj = (T)v_obj;
        }


    }
}
