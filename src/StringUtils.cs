/*
 * Builds strings of the requested length from random lowercase letters a to z.
 */
using System;
using System.Text;

public static class StringUtils
{
    // アルファベットの乱数生成に使う文字
    const string ALPHABET_CHARS = "abcdefghijklmnopqrstuvwxyz";

    // 指定の長さのランダムなアルファベット文字列を生成する
    public static string GenerateRandomString(int length)
    {
        StringBuilder sb = new StringBuilder(length);
        System.Random r = new System.Random();
        for (int i = 0; i < length; i++)
        {
            // Next(26) yields 0 to 25, so every index is valid. A length of zero returns an empty
            // string.
            var pos = r.Next(ALPHABET_CHARS.Length);
            char c = ALPHABET_CHARS[pos];
            sb.Append(c);
        }
        return sb.ToString();
    }
}
