using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TimeLogger.Wpf.Client.Extensions
{
    public static class CommonExtensions
    {
        // The key of the client's local files.
        private static readonly byte[] Key = Rfc2898DeriveBytes.Pbkdf2("TimeLogger.Wpf.Client", Encoding.UTF8.GetBytes("TimeLogger.LocalFiles"), 10000, HashAlgorithmName.SHA256, 32);

        /// <summary>
        /// The item and each next one, until the next is null; e.g. an exception and its inner
        /// exceptions.
        /// </summary>
        public static IEnumerable<TSource> FromHierarchy<TSource>(this TSource source, Func<TSource, TSource> nextItem) where TSource : class
        {
            for (var current = source; current != null; current = nextItem(current))
                yield return current;
        }

        /// <summary>
        /// AES encrypts the text under a new IV, which leads the base64 result.
        /// </summary>
        public static string Encrypt(this string text)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                var output = new MemoryStream();
                output.Write(aes.IV, 0, aes.IV.Length);
                using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    crypto.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string Decrypt(this string text)
        {
            var data = Convert.FromBase64String(text);
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
                }
            }
        }

        /// <summary>
        /// Ticks as hh:mm:ss; the hours go on past 24.
        /// </summary>
        public static string TotalLogTime(this long ticks)
        {
            var time = TimeSpan.FromTicks(ticks);
            return $"{(long)time.TotalHours:00}:{time.Minutes:00}:{time.Seconds:00}";
        }

        /// <summary>
        /// The first day, at midnight, of the week that holds the date, as the current culture
        /// begins weeks.
        /// </summary>
        public static DateTime GetFirstDateOfWeek(this DateTime date)
        {
            var days = (7 + (date.DayOfWeek - CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)) % 7;
            return date.Date.AddDays(-days);
        }
    }
}
