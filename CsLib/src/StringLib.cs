using System;
using System.IO;
using System.Linq;

namespace CsLib
{
    /// <summary>
    /// Small text helpers for ParseLib and for log and message text.
    /// </summary>
    public static class StringLib
    {
        private static readonly string[] s_numberWordsUnderTwenty = {
            "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
            "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
        private static readonly string[] s_ordinalWordsUnderTwenty = {
            "zeroth", "first", "second", "third", "fourth", "fifth", "sixth", "seventh", "eighth", "ninth", "tenth",
            "eleventh", "twelfth", "thirteenth", "fourteenth", "fifteenth", "sixteenth", "seventeenth", "eighteenth", "nineteenth" };
        private static readonly string[] s_tensWords = {
            null, null, "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };
        private static readonly string[] s_tensOrdinalWords = {
            null, null, "twentieth", "thirtieth", "fortieth", "fiftieth", "sixtieth", "seventieth", "eightieth", "ninetieth" };

        /// <summary>Null gives "null", so log text always shows something.</summary>
        public static string AsNonNullString(this string text)
        {
            return text ?? "null";
        }

        /// <summary>The value's text; null gives "null".</summary>
        public static string AsNonNullString(object value)
        {
            return value == null ? "null" : value.ToString();
        }

        /// <summary>The text with its first letter in upper case: "width" gives "Width".</summary>
        public static string Capitalized(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return char.ToUpper(text[0]) + text.Substring(1);
        }

        /// <summary>
        /// Names a character for a message to the user, e.g. "a comma", "a space" or "x".
        /// </summary>
        public static string CharacterDecription(char character)
        {
            switch (character)
            {
                case ' ': return "a space";
                case '\t': return "a tab";
                case ',': return "a comma";
                case '.': return "a period";
                case '-': return "a hyphen";
                case '+': return "a plus-sign";
                case '_': return "an underscore";
                case ':': return "a colon";
                case ';': return "a semicolon";
                case '/': return "a forward-slash";
                case '\\': return "a backslash";
                case '"': return "a double-quote";
                case '\'': return "an apostrophe";
                case '*': return "an asterisk";
                case '?': return "a question-mark";
                case '<': return "a less-than sign";
                case '>': return "a greater-than sign";
                case '|': return "a vertical bar";
            }
            if (char.IsControl(character))
                return "a control character (code " + ((int)character).ToString() + ")";
            return character.ToString();
        }

        /// <summary>Finds the first digit of the text: the digit and its 0-based position.</summary>
        public static bool ContainsDigit(string text, out string whatWasFound, out int indexOfWhatWasFound)
        {
            for (int i = 0; i < text.Length; i++)
            {
                if (char.IsDigit(text[i]))
                {
                    whatWasFound = text[i].ToString();
                    indexOfWhatWasFound = i;
                    return true;
                }
            }
            whatWasFound = null;
            indexOfWhatWasFound = -1;
            return false;
        }

        /// <summary>
        /// True when a word of the text is the root, alone or with a plural ending ("s", "es"),
        /// ignoring case: "3 miles" contains the root "mile".
        /// </summary>
        public static bool ContainsRoot(string text, string root)
        {
            return WordsOf(text).Any(w => IsRootOf(w, root));
        }

        /// <summary>
        /// Splits a measure such as "10 inches" into its number part ("10"), given in textWithout,
        /// and its unit (the text after the last digit); returns true when the unit is one of the
        /// given names, alone or with a plural ending, ignoring case. Text without a digit is
        /// given back whole.
        /// </summary>
        public static bool TestIfContainsAndRemove(string text, string name1, string name2, out string textWithout)
        {
            return TestIfContainsAndRemove(text, new[] { name1, name2 }, out textWithout);
        }

        public static bool TestIfContainsAndRemove(string text, string name1, string name2, string name3, out string textWithout)
        {
            return TestIfContainsAndRemove(text, new[] { name1, name2, name3 }, out textWithout);
        }

        private static bool TestIfContainsAndRemove(string text, string[] names, out string textWithout)
        {
            textWithout = text;
            int lastDigit = -1;
            for (int i = 0; i < text.Length; i++)
            {
                if (char.IsDigit(text[i]))
                    lastDigit = i;
            }
            if (lastDigit < 0)
                return false;
            textWithout = text.Substring(0, lastDigit + 1).Trim();
            string unit = text.Substring(lastDigit + 1).Trim().TrimEnd('.');
            return unit.Length > 0 && names.Any(name => IsRootOf(unit, name));
        }

        /// <summary>"image.png" gives "image"; a folder part is dropped as well.</summary>
        public static string FilenameWithoutExtension(string filename)
        {
            return Path.GetFileNameWithoutExtension(filename);
        }

        public static bool IsADayOfTheWeek(string text, out DayOfWeek day)
        {
            day = DayOfWeek.Sunday;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            string s = text.Trim().TrimEnd('.', ',').ToLower();
            foreach (DayOfWeek d in Enum.GetValues(typeof(DayOfWeek)))
            {
                string name = d.ToString().ToLower();
                // The full name or its first three letters: "Wednesday" or "wed".
                if (s == name || (s.Length >= 3 && name.StartsWith(s)))
                {
                    day = d;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads a number in words, from "zero" to "ninety-nine", as a cardinal ("forty-two") or an
        /// ordinal ("forty-second"), with "minus" or "negative" before it for a negative value.
        /// "minus zero" is a number word without a value (null).
        /// </summary>
        public static bool IsANumberWord(string text, out int? value, out bool isOrdinal)
        {
            value = null;
            isOrdinal = false;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            string s = text.Trim().ToLower();
            bool isNegative = false;
            foreach (string sign in new[] { "minus", "negative" })
            {
                if (s.StartsWith(sign + " ") || s.StartsWith(sign + "-"))
                {
                    isNegative = true;
                    s = s.Substring(sign.Length + 1).Trim();
                    break;
                }
            }
            string[] parts = s.Split(new[] { '-', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int number;
            if (parts.Length == 1)
            {
                if (!TryWordUnderHundred(parts[0], true, out number, out isOrdinal))
                    return false;
            }
            else if (parts.Length == 2)
            {
                int tens = Array.IndexOf(s_tensWords, parts[0]);
                int ones;
                bool onesIsOrdinal;
                if (tens < 2 || !TryWordUnderHundred(parts[1], false, out ones, out onesIsOrdinal) || ones < 1 || ones > 9)
                    return false;
                number = tens * 10 + ones;
                isOrdinal = onesIsOrdinal;
            }
            else
            {
                return false;
            }
            if (isNegative)
            {
                if (number == 0)
                    return true; // spoken, but not a number
                number = -number;
            }
            value = number;
            return true;
        }

        private static bool TryWordUnderHundred(string word, bool allowTens, out int number, out bool isOrdinal)
        {
            isOrdinal = false;
            number = Array.IndexOf(s_numberWordsUnderTwenty, word);
            if (number >= 0)
                return true;
            number = Array.IndexOf(s_ordinalWordsUnderTwenty, word);
            if (number >= 0)
            {
                isOrdinal = true;
                return true;
            }
            if (allowTens)
            {
                int tens = Array.IndexOf(s_tensWords, word);
                if (tens >= 2)
                {
                    number = tens * 10;
                    return true;
                }
                tens = Array.IndexOf(s_tensOrdinalWords, word);
                if (tens >= 2)
                {
                    number = tens * 10;
                    isOrdinal = true;
                    return true;
                }
            }
            number = 0;
            return false;
        }

        public static bool IsAllDigits(string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(char.IsDigit);
        }

        /// <summary>True for the letters A-Z and a-z only.</summary>
        public static bool IsEnglishAlphabetLetter(char character)
        {
            return (character >= 'A' && character <= 'Z') || (character >= 'a' && character <= 'z');
        }

        /// <summary>
        /// True when the text is meant as hexadecimal: it carries a hex marker ("0x" or "&amp;h"
        /// before, "h" or "hex" after hex digits), or it is made of hex digits and has a letter
        /// A-F among them. Plain decimal digits are not taken as hex.
        /// </summary>
        public static bool IsExpressedInHexadecimal(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return false;
            string s = text.Trim().ToLower();
            string digits = null;
            if (s.StartsWith("0x") || s.StartsWith("&h"))
                digits = s.Substring(2);
            else if (s.EndsWith("hex"))
                digits = s.Substring(0, s.Length - 3);
            else if (s.EndsWith("h"))
                digits = s.Substring(0, s.Length - 1);
            if (digits != null)
                return digits.Length > 0 && digits.All(IsHexDigit);
            return s.All(IsHexDigit) && s.Any(c => c >= 'a' && c <= 'f');
        }

        private static bool IsHexDigit(char c)
        {
            return char.IsDigit(c) || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
        }

        public static bool IsOnlyDigitsAndPeriod(string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(c => char.IsDigit(c) || c == '.');
        }

        public static bool IsComposedOfCharactersFrom(char character, char[] characters)
        {
            return characters != null && characters.Contains(character);
        }

        /// <summary>False for the characters that a Windows pathname cannot hold.</summary>
        public static bool IsPathnameCharacterValid(char character)
        {
            if (char.IsControl(character))
                return false;
            switch (character)
            {
                case '<':
                case '>':
                case '"':
                case '|':
                case '?':
                case '*':
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True when the text names the unit, ignoring case, alone or with a plural ending:
        /// "Seconds" matches "second".
        /// </summary>
        public static bool Matches(string text, string unit)
        {
            if (string.IsNullOrWhiteSpace(text))
                return false;
            return IsRootOf(text.Trim(), unit);
        }

        /// <summary>1 gives "1st", 2 "2nd", 3 "3rd", 11 "11th", 22 "22nd".</summary>
        public static string ToOrdinal(int number)
        {
            return ToOrdinal(number, true);
        }

        /// <summary>With asDigits false, 1 to 19 are written out ("first", "second" ...).</summary>
        public static string ToOrdinal(int number, bool asDigits)
        {
            if (!asDigits && number >= 0 && number < s_ordinalWordsUnderTwenty.Length)
                return s_ordinalWordsUnderTwenty[number];
            int lastTwo = Math.Abs(number) % 100;
            string suffix = "th";
            if (lastTwo < 11 || lastTwo > 13)
            {
                switch (lastTwo % 10)
                {
                    case 1: suffix = "st"; break;
                    case 2: suffix = "nd"; break;
                    case 3: suffix = "rd"; break;
                }
            }
            return number.ToString() + suffix;
        }

        /// <summary>1 and "character" give "1 character"; 5 gives "5 characters".</summary>
        public static string WithPlurality(int count, string noun)
        {
            return count.ToString() + " " + (count == 1 ? noun : noun + "s");
        }

        public static string WithoutAtStart(string text, string what, bool isCaseInsensitive)
        {
            if (text != null && what != null && text.StartsWith(what, isCaseInsensitive ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                return text.Substring(what.Length);
            return text;
        }

        public static string WithoutAtEnd(string text, string what, bool isCaseInsensitive)
        {
            if (text != null && what != null && text.EndsWith(what, isCaseInsensitive ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                return text.Substring(0, text.Length - what.Length);
            return text;
        }

        /// <summary>Drops the CR and LF characters at the end, as of a server's status line.</summary>
        public static string WithoutTrailingLineEndCharacters(this string text)
        {
            if (text == null)
                return null;
            return text.TrimEnd('\r', '\n');
        }

        private static string[] WordsOf(string text)
        {
            if (text == null)
                return new string[0];
            return text.ToLower().Split(new[] { ' ', '\t', '-', ',', '.', '\'', '"' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => new string(w.SkipWhile(char.IsDigit).ToArray()))
                .Where(w => w.Length > 0).ToArray();
        }

        private static bool IsRootOf(string word, string root)
        {
            string w = word.ToLower();
            string r = root.ToLower();
            return w == r || w == r + "s" || w == r + "es";
        }
    }
}
