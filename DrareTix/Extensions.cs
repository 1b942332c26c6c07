using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.Security.Cryptography;

using DrareTix;


namespace DrareTix
{
    /// <summary>
    /// Extensions that apply to characters
    /// </summary>
    public static class CharExtensions
    {
        /// <summary>
        /// If a character is a control character or delete, return TRUE.
        /// </summary>
        public static bool IsAsciiControlCharacter(this char c)
        {
            return ((0x00 <= c && c <= 0x1F) || c == 0x7F);
        }

        /// <summary>
        /// If a character matches 0-9, return TRUE.
        /// </summary>
        public static bool IsDecimalDigit(this char c)
        {
            return ('0' <= c && c <= '9');
        }

        /// <summary>
        /// If a character matches A-Z or a-z, return TRUE.
        /// </summary>
        public static bool IsEnglishLetter(this char c)
        {
            return (('a' <= c && c <= 'z') || ('A' <= c && c <= 'Z'));
        }
        public static bool IsEnglishLetterOrDecimalDigit(this char c)
        {
            return c.IsEnglishLetter() || c.IsDecimalDigit();
        }
    }

    /// <summary>
    /// Extension methods to be used on the root System.Object.
    /// </summary>
    public static class GenericExtensions
    {
        /// <summary>
        /// Deep clone any object that implements ISerializable.
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static T DeepClone<T>(this T a) where T : System.Runtime.Serialization.ISerializable
        {
            using (var stream = new System.IO.MemoryStream())
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(stream, a);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Joins the list items into a string, each item followed by the delimiter.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="delimiter"></param>
        /// <returns></returns>
        public static string ToDelimitedString<T>(this List<T> list, char delimiter)
        {
            string result = "";
            foreach (T item in list)
            {
                result += item.ToString() + delimiter.ToString();
            }
            return result;
        }
    }

    /// <summary>
    /// List object extensions
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// Determines if an object is null, or if it's an IEnumerable that is empty
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enumerable"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
        {
            if (enumerable == null)
                return true;

            // If this is a list, use the Count method for efficiency.
            ICollection<T> collection = enumerable as ICollection<T>;
            if (collection != null)
                return collection.Count < 1;
            return !enumerable.Any();
        }

        /// <summary>
        /// Swap list items (when needed)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="indexA"></param>
        /// <param name="indexB"></param>
        /// <returns></returns>
        public static IList<T> Swap<T>(this IList<T> list, int indexA, int indexB)
        {
            if (list == null)
                return null;

            if (indexA < 0 || indexA >= list.Count)
                throw new Exception("Invalid input `indexA`.");
            if (indexB < 0 || indexB >= list.Count)
                throw new Exception("Invalid input `indexB`.");

            T tmp = list[indexA];
            list[indexA] = list[indexB];
            list[indexB] = tmp;

            return list;
        }
    }

    /// <summary>
    /// String extensions
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Force a non null output from an object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string NullSafeToString(this object obj)
        {
            return obj == null ? string.Empty : obj.ToString();
        }

        /// <summary>
        /// Determines if there are "i" "c" in the string.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="c"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        public static bool ContainsExactly(this string source, char c, int i)
        {
            return (source.Count(x => x == c) == i);
        }
        /// <summary>
        /// Returns if string value is alphanumeric
        /// </summary>
        /// <param name="source"></param>
        /// <param name="checkIfNullWS">Checks if string is null or empty</param>
        /// <returns></returns>
        public static bool IsAlphanumeric(this string source, bool checkIfNullWS = true)
        {
            return !((checkIfNullWS && (string.IsNullOrEmpty(source))) || (!source.All(char.IsLetterOrDigit)));
        }

        /// <summary>
        /// Given an incrementable source string, decrements the string to provide a new source string with incremental value -1.
        /// </summary>
        public static string Decrement(this string source, string failDefault = null)
        {
            int i = 0;
            if (!int.TryParse(source, out i))
            {
                return failDefault;
            }
            return (--i).ToString();
        }

        /// <summary>
        /// Returns a string representation of the string source, shortened to the target length, and padded if the source is shorter than target length.
        /// This function is included so that in the future we can add "filler" characters and fill to length easily in the SDK.
        /// </summary>
        public static string FixedLength(this string source, int length, bool padRight = true, char pad = ' ')
        {
            if (source == null)
            {
                return "";
            }
            else if (source.Length < length)
            {
                if (padRight)
                {
                    return source.PadRight(length, pad);
                }
                else
                {
                    return source.PadLeft(length, pad);
                }
            }
            else
            {
                return source.Substring(0, length);
            }
        }

        public static string TrimToLength(this string source, int length)
        {
            if(source == null)
            {
                return "";
            }
            if(source.Length > length)
            {
               return source.FixedLength(length);
            }
            return source;
        }

        /// <summary>
        /// Given an incrementable source string, creates a new source string with incremental value +1.
        /// </summary>
        public static string Increment(this string source, string failDefault = null)
        {
            int i = 0;
            if(!int.TryParse(source, out i))
            {
                return failDefault;
            }
            return (++i).ToString();
        }

        /// <summary>
        /// Determines if a string source is whitepace of not.
        /// </summary>
        public static bool IsWhiteSpace(this string source)
        { return (source.Trim() == ""); }

        /// <summary>
        /// Shorter version of string.IsNullOrWhiteSpace
        /// </summary>
        public static bool IsNullOrWS(this string source)
        {
            return string.IsNullOrWhiteSpace(source);
        }

        /// <summary>
        /// Strips out WS at the beginning and end of a string primarily for handling input values.
        /// </summary>
        public static string EmptyIfNullOrWS(this string source)
        {
            return(!source.IsNullOrWS() ? source.Trim() : "");
        }

        /// <summary>
        /// Returns only numeric characters. Can also be trimmed by adding maxLength parameter.
        /// </summary>
        public static string MakeNumeric(this string source, uint maxLength=0)
        {
            if (source == null)
            {
                return "";
            }

            string trimmedString = new string(Array.FindAll(source.ToCharArray(),
                                                                    (c => (c.IsDecimalDigit()))));

            return ((maxLength == 0 || trimmedString.Length <= maxLength) ? trimmedString : trimmedString.Substring(0, (int)maxLength));
        }

        /// <summary>
        /// Removes characters that are not valid in XML.
        /// </summary>
        public static string MakeValidXML(this string source)
        {
            if (source == null)
            {
                return "";
            }

            //This pattern matches any character that's not something a valid xml would contain, 
            //thats: 0x09, 0x0A, 0x0D, 0x20-d7ff, 0xe000-fffd, 0x10000-0x10ffff 
            string pattern = @"[^" +
            "\u0009\u000A\u000D\u0020-\uD7FF\uE000-\uFFFD" +
            "\uD800-\uDFFF]|[\uD800-\uDBFF](?![\uDC00-\uDFFF])|(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]";
            return Regex.Replace(source, pattern, "");
        }

        public static string MaskUpToLastN(this string source, int clearCount, char mask = 'X')
        {
            if(!string.IsNullOrWhiteSpace(source))
            {
                if(source.Length > clearCount)
                {
                    return new string(mask, source.Length - clearCount) + source.Substring(source.Length - Math.Max(clearCount, 0));
                }
                return source;
            }
            return "";
        }
        public static string RemoveCharsAndCamelize(this string input)
        { return input.RemoveCharsAndCamelize(new char[] { ' ', '-', '_' }); }
        public static string RemoveCharsAndCamelize(this string input, char[] remove)
        {
            string ret = "";
            for (int i = 0; i < input.Length; i++)
            {
                if (remove.Contains(input[i]))
                {
                    if (i < input.Length - 1)
                    {
                        ret += input[i + 1].ToString().ToUpper();
                        i++;
                    }
                }
                else
                {
                    ret += (i == 0 ? input[i].ToString().ToLower() : input[i].ToString());
                }
            }
            return ret;
        }

        /// <summary>
        /// Substrings by the Nth last character position to the end of the string. In the event the length requested is 
        /// longer than the chunk length, the total string source is supplied as a result.
        /// </summary>
        public static string SubstringLast(this string source, int tailLength)
        {
            return (tailLength < source.Length) ? source.Substring(source.Length - tailLength) : source;
        }

        /// <summary>
        /// Substring until the first found character.
        /// </summary>
        public static string SubstringToChar(this string source, int startIndex, char c)
        {
            if (source.Contains(c))
            {
                return ((((startIndex <= source.IndexOf(c)) & (startIndex <= source.Length)) & (startIndex >= 0)) ? source.Substring(startIndex, source.IndexOf(c) - startIndex) : "");
            }
            else
            {
                return source;
            }
        }

        /// <summary>
        /// Returns a currency string.
        /// </summary>
        public static string ToCurrency(this string input, bool includeDecimal = true)
        {
            string output = string.Format("{0:#.00}", Math.Abs(Convert.ToDecimal(input)));
            return includeDecimal ? output : output.Replace(".", "");
        }

        /// <summary>
        /// Converts a string to a split list with RemoveEmptyEntries.
        /// </summary>
        public static List<string> ToSplitList(this string source, char splitter)
        {
            return (!string.IsNullOrWhiteSpace(source) ? source.Split(new char[] { splitter }, StringSplitOptions.RemoveEmptyEntries).ToList() : new List<string>());
        }

        /// <summary>
        /// Trims all whitespace, or full blank zero, with empty string result for whitespace.
        /// </summary>
        public static string TrimZeroAndWS(this string source)
        {
            return (((source == null) || (source.Replace("0", "").Trim().Length == 0)) ? "" : source.Trim());
        }

        /// <summary>
        /// Counts words, separated by a space, a period, or a question mark.
        /// </summary>
        public static int WordCount(this string source)
        {
            return source.Split(new char[] { ' ', '.', '?' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }
        public static string Base64Encode(this string data)
        {
            try
            {
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(data));
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}

namespace pwEpicInterface
{
    public static class Encryption
    {
        private const string pwAESPassword = "<AES_PASSWORD>";
        private const string pwIV64 = "mt9dPXsO+sS/SugDuIZa0g==";
        private const string pwKey64 = "kXAIvjb0wGMX9BQAv+AmETrN7LogrzQ9jt0g1kn3nvk=";

        public static IEnumerable<string> SplitByLength(this string str, int maxLength)
        {
            int index = 0;
            while (index + maxLength < str.Length)
            {
                yield return str.Substring(index, maxLength);
                index += maxLength;
            }
            yield return str.Substring(index);
        }

        public struct RsaKeyData
        {
            public int keyID;
            public DateTime created;
            public string PublicKey;
            public string PrivateKey;
        }

        public static string RsaEncrypt(string input, int keyID)
        {
            string publickey = "BgIAAACkAABSU0ExAAQAAAEAAQCJwaziVZdo5JRSlL0M2o8fPXSZkOFwq6XUCCQTZVs67YUqwu4ALnYxEJEfQyFg4JhYFH5G34/B3yWqTvvHsayRxMEIUQ4RRsEIorUE9A3nYH4/pT5c9THkXu5LswiERojLNNsmKdZncqBbZjBgEqKmSJyc3ofGxOlB8Jdacyetsg==";
            string privatekey = "";
            RsaKeyData key = new RsaKeyData();
            key.keyID = keyID;
            key.PublicKey = publickey;
            key.PrivateKey = privatekey;
            return Encrypt(input, key);
        }

        public static string RsaDecrypt(string input, int keyID)
        {
            string output = "";
            string publickey = "";
            string privatekey = "";
            RsaKeyData key = new RsaKeyData();
            key.keyID = keyID;
            key.PublicKey = publickey;
            key.PrivateKey = privatekey;

            // Under an RSA key a string >172 holds several blocks, each ending in '='; AES gives one hex string
            if (keyID != 0 && input.Count() > 172)
            {
                string[] split = input.Split('=');
                for (int i = 0; i < split.Count() - 1; i++)
                {
                    output += Decrypt(split[i] + "=", pwAESPassword, key);
                }
            }
            else
            {
                output = Decrypt(input, pwAESPassword, key);                
            }
            
            
            return output;
        }
        static string Encrypt(string plainString, RsaKeyData keyData)
        {
            if (string.IsNullOrEmpty(plainString))
                return "";
            
            if ((keyData.keyID == 0) || (string.IsNullOrWhiteSpace(keyData.PublicKey)))
                return AESEncrypt(plainString);


            RSACryptoServiceProvider csp = new RSACryptoServiceProvider(2048);

            //Decode public key
            byte[] publicKeyBytes = Convert.FromBase64String((keyData.PublicKey));

            //Import key to RSA object
            csp.ImportCspBlob(publicKeyBytes);

            //Encode plaintext as UTF8 since we are dealing with multi-byte chars
            UTF8Encoding utf8 = new UTF8Encoding();
            byte[] encryptedBytes = csp.Encrypt(utf8.GetBytes(plainString), false);
            csp.Clear();

            //Base64 ciphertext
            return Convert.ToBase64String(encryptedBytes);

        }

        private static string AESEncrypt(string plainString)
        {
            UTF8Encoding enc = new UTF8Encoding();
            byte[] buffer = enc.GetBytes(plainString);

            RijndaelManaged managed = GetRmAes();

            MemoryStream encryptStream = new MemoryStream();
            try
            {
                ICryptoTransform cryptoTransform = managed.CreateEncryptor(managed.Key, managed.IV);
                using (CryptoStream cryptStream = new CryptoStream(encryptStream, cryptoTransform, CryptoStreamMode.Write))
                {
                    using (StreamWriter sw = new StreamWriter(cryptStream))
                    {
                        sw.Write(enc.GetString(buffer));
                    }
                }
            }
            finally
            {
                if (managed != null)
                {
                    managed.Clear();
                }
            }

            return BitConverter.ToString(encryptStream.ToArray()).Replace("-", "");
        }

        private static RijndaelManaged GetRmAes()
        {
            return new RijndaelManaged()
            {
                BlockSize = 128,
                IV = Convert.FromBase64String(pwIV64),
                Key = Convert.FromBase64String(pwKey64),
                Mode = CipherMode.CBC,
                Padding = PaddingMode.Zeros,
            };
        }

        static string Decrypt(string encryptedString, string password, RsaKeyData keyData)
        {
            if (string.IsNullOrWhiteSpace(encryptedString))
                return "";

            string plainString = "";
            //AES
            if (keyData.keyID == 0)
            {
                plainString = AESDecrypt(encryptedString, password);

            }
            else
            {
                //RSA
                RSACryptoServiceProvider csp = new RSACryptoServiceProvider();

                //Decode private key
                byte[] privateKeyBytes = Convert.FromBase64String((keyData.PrivateKey));

                //Import key to RSA object
                csp.ImportCspBlob(privateKeyBytes);

                //Decode ciphertext
                byte[] encryptedBytes = Convert.FromBase64String(encryptedString);

                //Decrypt
                byte[] rawMessage = csp.Decrypt(encryptedBytes, false);
                csp.Clear();
                plainString = new UTF8Encoding().GetString(rawMessage);
            }

            return plainString;

        }

        static string AESDecrypt(string encryptedString, string password)
        {
            return (password != GetAesPassword()) ? "" : AesDecryption(encryptedString);
        }


        static string GetAesPassword()
        {
            return AesDecryption("");
        }

        static string AesDecryption(string encryptedString)
        {
            string result = "";
            RijndaelManaged managed = GetRmAes();

            byte[] inputArray = StringToByteArray(encryptedString);
            try
            {
                ICryptoTransform cryptoTransform = managed.CreateDecryptor(managed.Key, managed.IV);

                using (MemoryStream memStream = new MemoryStream(inputArray))
                {
                    using (CryptoStream cryptStream = new CryptoStream(memStream, cryptoTransform, CryptoStreamMode.Read))
                    {
                        using (StreamReader sr = new StreamReader(cryptStream))
                        {
                            result = sr.ReadToEnd();
                        }
                    }
                }
            }
            finally
            {
                if (managed != null)
                {
                    managed.Clear();
                }
                
            }
            try
            {
                if (result.Contains('\0'))
                {
                    result = result.Substring(0, result.IndexOf('\0'));
                }
                    
            }
            catch
            {
                result = "";
            }

            return result;

        }
        static byte[] StringToByteArray(string hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
            {
                int j = i / 2;
                byte b = Convert.ToByte(hex.Substring(i, 2), 16);
                bytes[j] = b;
            }
            return bytes;
        }

    }
}
