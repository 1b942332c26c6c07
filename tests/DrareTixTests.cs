/*
 * Checks the DrareTix extension helpers for characters, sequences, lists, dictionaries and
 * strings, and Encryption.RsaEncrypt, by pinning each result on small inputs. The inputs include
 * null, empty, out-of-range and non-ASCII cases. RsaEncrypt's second argument selects the output
 * form: mode 0 gives uppercase hex and mode 1 gives base64. The tests share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrareTix;
using pwEpicInterface;
using Xunit;

namespace Tests
{
    public class DrareTixTests
    {
        [Fact]
        public void CharAndListHelpers()
        {
            // DEL (0x7F) counts as a control character and space does not.
            Assert.True('\x7F'.IsAsciiControlCharacter());
            Assert.False(' '.IsAsciiControlCharacter());
            Assert.True('7'.IsDecimalDigit());
            Assert.False('z'.IsDecimalDigit());
            Assert.True('Q'.IsEnglishLetterOrDecimalDigit());
            // 'é' is a Unicode letter but not an English one.
            Assert.False('é'.IsEnglishLetter());

            // A null list counts as empty instead of throwing.
            Assert.True(((List<int>)null).IsNullOrEmpty());
            Assert.True(Enumerable.Empty<int>().IsNullOrEmpty());
            // A lazy Where sequence is accepted; it yields 1, so it is not empty.
            Assert.False(new[] { 1 }.Where(x => x > 0).IsNullOrEmpty());

            List<string> list = new List<string> { "a", "b", "c" };
            // Swap changes the list in place and returns it, which is why the delimited string
            // below is reversed.
            Assert.Equal(new[] { "c", "b", "a" }, list.Swap(0, 2));
            // Index 3 equals Count and -1 is negative; both throw exactly Exception, not a
            // subclass.
            Assert.Throws<Exception>(() => list.Swap(3, 0));
            Assert.Throws<Exception>(() => list.Swap(0, -1));
            // The delimiter follows every item, including the last one.
            Assert.Equal("c;b;a;", list.ToDelimitedString(';'));

            Dictionary<string, int> original = new Dictionary<string, int> { { "one", 1 } };
            Dictionary<string, int> copy = original.DeepClone();
            Assert.NotSame(original, copy);
            Assert.Equal(original, copy);
        }

        [Fact]
        public void StringHelpers()
        {
            // Spaces are appended by default; with false, the given character is added on the
            // left. Null gives "".
            Assert.Equal("ab  ", "ab".FixedLength(4));
            Assert.Equal("00ab", "ab".FixedLength(4, false, '0'));
            Assert.Equal("abc", "abcdef".FixedLength(3));
            Assert.Equal("", ((string)null).FixedLength(3));
            Assert.Equal("abc", "abcdef".TrimToLength(3));
            Assert.Equal("ab", "ab".TrimToLength(3));
            Assert.Equal("ef", "abcdef".SubstringLast(2));
            Assert.Equal("ab", "ab".SubstringLast(5));
            // Returns the text from the start index up to the '='. If '=' lies before the start,
            // the result is empty; if there is no '=', the whole string is returned.
            Assert.Equal("bc", "abc=d".SubstringToChar(1, '='));
            Assert.Equal("", "abc=d".SubstringToChar(4, '='));
            Assert.Equal("abc", "abc".SubstringToChar(1, '='));

            // Non-numeric text gives the supplied fallback, or null when none is given.
            Assert.Equal("10", "9".Increment());
            Assert.Equal("-1", "0".Decrement());
            Assert.Equal("x", "nine".Increment("x"));
            Assert.Null("nine".Decrement());

            // Non-digits are dropped, and the optional limit keeps the first four digits.
            Assert.Equal("4111", "41-11 22".MakeNumeric(4));
            Assert.Equal("411122", "41-11 22".MakeNumeric());
            // Every character except the last four becomes X. Shorter input is unchanged, and
            // whitespace-only input gives "".
            Assert.Equal("XXXX1111", "41111111".MaskUpToLastN(4));
            Assert.Equal("111", "111".MaskUpToLastN(4));
            Assert.Equal("", " ".MaskUpToLastN(4));
            Assert.Equal("cardNumberExpDate", "Card number-exp_date".RemoveCharsAndCamelize());
            // The sign is dropped and two decimals are shown; with false the point is also
            // removed, so "12.5" becomes "1250".
            Assert.Equal("12.50", "-12.5".ToCurrency());
            Assert.Equal("1250", "12.5".ToCurrency(false));
            Assert.Equal(new[] { "a", "b" }, "a,,b".ToSplitList(','));
            Assert.Empty(" ".ToSplitList(','));
            // Whitespace is trimmed. An all-zero value becomes empty, while "0105" keeps its
            // zeros.
            Assert.Equal("", " 000 ".TrimZeroAndWS());
            Assert.Equal("0105", " 0105 ".TrimZeroAndWS());
            Assert.Equal(4, "One two. Three? four".WordCount());
            Assert.True("abc123".IsAlphanumeric());
            Assert.False("abc 123".IsAlphanumeric());
            // Empty text fails by default; passing false accepts it.
            Assert.False("".IsAlphanumeric());
            Assert.True("".IsAlphanumeric(false));
            Assert.True("a|b|c".ContainsExactly('|', 2));
            Assert.Equal("", "  ".EmptyIfNullOrWS());
            Assert.Equal("a b", " a b ".EmptyIfNullOrWS());
            // 'é' and '!' are three UTF-8 bytes, which encode to four base64 characters.
            Assert.Equal("w6kh", "é!".Base64Encode());
            Assert.Equal(new[] { "abc", "def", "g" }, "abcdefg".SplitByLength(3));
        }

        [Fact]
        public void MakeValidXmlKeepsSupplementaryCharacters()
        {
            // Tab, newline and a surrogate pair are valid XML characters and are kept.
            Assert.Equal("a\tb\nc\U0001F600d", "a\tb\nc\U0001F600d".MakeValidXML());
            // Control character U+0001 and a lone high surrogate are removed; the next case
            // removes a lone low surrogate.
            Assert.Equal("abc", "a\u0001b\uD800c".MakeValidXML());
            Assert.Equal("ab", "a\uDC00b".MakeValidXML());
        }

        [Fact]
        public void EncryptsWithAesOrRsa()
        {
            // AES-256-CBC with zero padding under the class's key and IV, computed with openssl.
            Assert.Equal("4F485D435D187D4CEEF93E67C8974302FED9B11A2A1499B30582A8C7DF1F5B81",
                Encryption.RsaEncrypt("4111111111111111=2512", 0));
            // Text is encrypted as UTF-8, so an accented letter is kept.
            Assert.Equal("13CAC4483B4C2EA2579260E9744B5ED3", Encryption.RsaEncrypt("café", 0));

            string rsa = Encryption.RsaEncrypt("4111111111111111", 1);
            // 172 base64 characters decode to 128 bytes, one 1024-bit RSA block.
            Assert.Equal(172, rsa.Length);
            Assert.Equal(128, Convert.FromBase64String(rsa).Length);

            // Empty input gives an empty string rather than ciphertext.
            Assert.Equal("", Encryption.RsaEncrypt("", 1));
        }
    }
}
