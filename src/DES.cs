/*
 * Converts strings to and from Base64 text using DES, and truncates strings to a byte budget.
 * Encode and Decode are inverses only when given the same key. GetSubString counts bytes in the
 * platform default encoding and avoids cutting a double-byte character in half.
 */
using System;
using System.IO;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;

public class DES
{
    /// <summary>
    /// Reverses Encode by reading Base64, decrypting with the same key bytes as key and IV, and
    /// reading the result as UTF-16.
    /// </summary>
    public static string Decode(string str, string key)
    {
        string str2 = string.Empty;
        byte[] bytes = Encoding.Unicode.GetBytes(key);
        byte[] buffer2 = Convert.FromBase64String(str);
        DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
        MemoryStream stream = new MemoryStream();
        CryptoStream stream2 = new CryptoStream(stream, provider.CreateDecryptor(bytes, bytes), CryptoStreamMode.Write);
        stream2.Write(buffer2, 0, buffer2.Length);
        stream2.FlushFinalBlock();
        return (str2 = Encoding.Unicode.GetString(stream.ToArray()));
    }

    /// <summary>
    /// The key's UTF-16 bytes serve as both the DES key and the IV. DES needs exactly 8 bytes, so
    /// only a 4-character key works, and any other length makes CreateEncryptor fail. The
    /// ciphertext is returned as Base64.
    /// </summary>
    public static string Encode(string str, string key)
    {
        DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
        byte[] bytes = Encoding.Unicode.GetBytes(key);
        byte[] buffer2 = Encoding.Unicode.GetBytes(str);
        MemoryStream stream = new MemoryStream();
        CryptoStream stream2 = new CryptoStream(stream, provider.CreateEncryptor(bytes, bytes), CryptoStreamMode.Write);
        stream2.Write(buffer2, 0, buffer2.Length);
        stream2.FlushFinalBlock();
        return Convert.ToBase64String(stream.ToArray());
    }

    public static string GetSubString(string string_0, int int_0, string string_1)
    {
        return GetSubString(string_0, 0, int_0, string_1);
    }

    /// <summary>
    /// If any character lies strictly between U+0800 and U+4E00 or between U+AC00 and U+D7A3, the
    /// method cuts by characters instead of bytes and adds no suffix. A negative length or an
    /// out-of-range start returns the input unchanged. When the cut reaches the end, the suffix
    /// string_1 is dropped.
    /// </summary>
    public static string GetSubString(string string_0, int int_0, int int_1, string string_1)
    {
        string str = string_0;
        byte[] bytes = Encoding.UTF8.GetBytes(string_0);
        char[] chars = Encoding.UTF8.GetChars(bytes);
        foreach (char c in chars)
        {
            if ((((c > '\x0800') && (c < '\u4E00')) || ((c > '\uAC00') && (c < '\uD7A3'))))
            {
                if (int_0 < string_0.Length)
                    return string_0.Substring(int_0, (((int_1 + int_0) > string_0.Length) ? (string_0.Length - int_0) : int_1));

                return string.Empty;
            }
        }
        int length = -1;
        length = int_1;
        if (length < 0)
            return str;

        byte[] buffer2 = Encoding.Default.GetBytes(string_0);
        if (buffer2.Length <= int_0)
            return str;

        int num3 = buffer2.Length;
        if (buffer2.Length <= (int_0 + length))
        {
            length = buffer2.Length - int_0;
            string_1 = string.Empty;
        }
        else
            num3 = length + int_0;

        int num4 = length;
        int[] numArray = new int[length];
        byte[] destinationArray = null;
        int num5 = 0;
        // Runs of bytes above 0x7F are marked 1,2,1,2, which treats them as two-byte pairs; a 1
        // means the first half of a pair.
        for (int i = int_0; i < num3; i++)
        {
            if (buffer2[i] > 0x7f)
            {
                num5++;
                if (num5 == 3)
                    num5 = 1;
            }
            else
                num5 = 0;

            numArray[i - int_0] = num5;
        }
        // Example: bytes [41 B0 A1 42] with start 0 and length 2 give marks [0,1]. The last byte
        // is high and marked 1, so num4 becomes 3 and the pair stays whole.
        if ((buffer2[num3 - 1] > 0x7f) && (numArray[length - 1] == 1) && (num3 < buffer2.Length))
            num4 = length + 1;

        destinationArray = new byte[num4];
        Array.Copy(buffer2, int_0, destinationArray, 0, num4);
        return (Encoding.Default.GetString(destinationArray) + string_1);
    }
}
