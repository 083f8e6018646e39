/*
 * Validates free-form user input (text, numbers, hexadecimal, booleans, money, folders, lengths,
 * e-mail addresses, clock times, dates and time intervals) and reports each outcome as a result
 * object carrying a ParseStatus, a Reason sentence and the typed value. ParseForNumericValue is
 * the core number reader: ParseForDecimal and ParseForInteger call it and add sign and range
 * checks, while ParseForMoney, ParseForLinearMeasure and ParseForTimeInterval first peel off a
 * currency, unit or unit token, hand the number text to ParseForDecimal and copy its fields into
 * their own result type. The overloads taking one TextBox run the string versions, record the
 * control on the result and, when IsOk is false, focus the box and select its text so the user can
 * retype. The only shared state is the optional RightNow override, which the day-name path of
 * ParseForDate reads; ParseForTime builds its dates from DateTime.Now instead. No call needs to
 * precede another.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace CsLib
{
    using NDT = Nullable<DateTime>;

    using ParseForNumber = CsLib.ResultOfParseForNumber;


    /// <summary>
    /// ParseLib provides methods to analyze user input from a text-boxes or other UI controls.
    /// </summary>
    /// <remarks>A class to parse user input relative to common useful validation.</remarks>
    public static class ParseLib
    {
        // Normally you can rely upon System.DateTime.Now to "give the time right now." But for
        // testing you may want to artificially insert *another* time for RightNow.
        private static NDT s_rightNow = null;

        /// <summary>
        /// Shared reason sentences: the empty one is reported by ParseForBoolean and
        /// ParseForFolder, the boolean one by ParseForBoolean, the negative one by the
        /// ParseForDecimal and ParseForInteger string overloads, and the drive one by
        /// ParseForFolder when IsDriveLetterValid finds no such drive.
        /// </summary>
        private const string _expressionOfEmptyValue = "Nothing";
        private const string _expressionOfReqForBoolean = "this value needs to be a simple 1 or 0, or true/false, yes/no, or on/off";
        private const string _expressionOfNegativeValue = "this has a negative value";
        private const string _expressionOfInvalidDrive = "that disk drive is not present at this moment";

        /// <summary>
        /// Normally you can rely upon System.DateTime.Now to "give the time right now." But for
        /// testing you may want to artificially insert *another* time for RightNow.
        /// </summary>
        public static DateTime RightNow
        {
            // Returns the stored override while one is set; with no override each read returns a
            // fresh DateTime.Now, so two reads can differ.
            get
            {
                if (s_rightNow != null)
                    return ((DateTime)s_rightNow);
                return DateTime.Now;
            }
            // Storing a DateTime fills s_rightNow, and from then on every read returns that same
            // instant; because the setter takes a non-nullable DateTime it cannot put the field
            // back to null.
            set
            {
                s_rightNow = value;
            }
        }

        // Errorchecking-wise 0-length values are always permitted.
        // Such a value is often also described with another property, such as IsEmptyConsideredOk, i.e. the
        // the user can decide to accept no value but then check the ...Ok property to know if the value is right.
        public static ResultOfParseForTextPattern ParseForText(
            this string text, bool allowUppercase, bool allowLowercase, bool allowDigits, char[] otherCharacters, int minimumLength)
        {
            // Applies a default upper limit of 255 characters; all other checks are those of the
            // full overload.
            return ParseForText(text, allowUppercase, allowLowercase, allowDigits, otherCharacters, minimumLength, 255);
        }

        // Errorchecking-wise 0-length values are always permitted.
        public static ResultOfParseForTextPattern ParseForText(
            this string text, bool allowUppercase, bool allowLowercase, bool allowDigits, char[] otherCharacters, int minimumLength, int maximumLength)
        {
            // The result collects a Status plus cause flags and a Reason; each failing branch for
            // non-empty text sets Status Invalid together with one cause flag, so a caller can
            // tell a length problem from a character problem.
            var result = new ResultOfParseForTextPattern();
            // Trimming happens before every check, so surrounding spaces never count toward the
            // length and input of spaces alone is treated as empty.
            string s = text.Trim();
            // The limit arguments are checked after trimming but before any input rule, so a zero
            // or negative maximumLength throws ArgumentException even for empty text.
            if (maximumLength == 0)
                throw new ArgumentException("maximumLength must not be zero");

            if (maximumLength < 0)
                throw new ArgumentException("maximumLength must not be negative");

            // Recorded for every input, not only empty ones: it is true exactly when minimumLength
            // is 0, letting a caller accept a blank field and still inspect the other flags.
            result.IsEmptyConsideredOk = (minimumLength == 0);
            if (string.IsNullOrEmpty(s))
            {
                // Empty input stops here with Status Empty rather than Invalid; when a minimum is
                // required the IsTooShort flag and a reason are added, but the status stays Empty,
                // so callers who require a value test IsTooShort or IsEmptyConsideredOk.
                result.Status = ParseStatus.Empty;
                if (minimumLength > 0)
                {
                    result.IsTooShort = true;
                    result.Reason = "must have at least " + StringLib.WithPlurality(minimumLength, "character");
                }
            }
            else
            {
                int n = s.Length;
                // Length is checked against the maximum before the minimum, and both come before
                // any character rule, so an over-long string is reported as too long even if it
                // also holds forbidden characters.
                if (n > maximumLength)
                {
                    result.Status = ParseStatus.Invalid;
                    result.IsTooLong = true;
                    result.Reason = "must have no more than " + StringLib.WithPlurality(maximumLength, "character");
                }
                else if (n < minimumLength)
                {
                    result.Status = ParseStatus.Invalid;
                    result.IsTooShort = true;
                    result.Reason = "must have at least " + StringLib.WithPlurality(minimumLength, "character");
                }
                else
                {
                    // A hyphen followed by a digit at the start is refused regardless of
                    // allowDigits or otherCharacters and reported at position 1; a hyphen followed
                    // by a letter, as in "-abc", goes on to the character checks.
                    if (n >= 2 && s[0] == '-' && char.IsDigit(s[1]))
                    {
                        result.Status = ParseStatus.Invalid;
                        result.IsInvalidCharacter = true;
                        result.LocationOfError = 1;
                        result.Reason = "cannot start with a negative number";
                    }
                    else
                    {
                        string whatWasFound;
                        int ixWhatWasFound;
                        // The digit check runs before the pattern and returns at once.
                        // LocationOfError is 1-based: for "ab3" the helper reports index 2, so the
                        // error is placed at position 3 and the reason is built from the ordinal
                        // of 3.
                        if (allowDigits == false && StringLib.ContainsDigit(s, out whatWasFound, out ixWhatWasFound))
                        {
                            result.Status = ParseStatus.Invalid;
                            result.IsInvalidCharacter = true;
                            result.LocationOfError = ixWhatWasFound + 1;
                            result.Reason = "cannot have any numeric digits. The " + StringLib.ToOrdinal(result.LocationOfError) + " character is digit " + whatWasFound;

                            return result;
                        }

                        // build regular expression
                        var sb = new StringBuilder("[");
                        // True only when exactly one letter case is allowed; it lets a letter of
                        // the other case be reported as a case problem rather than as a generic
                        // bad character.
                        bool restrictedToOnlyOneCase = allowLowercase ^ allowUppercase; // xor: return true if either allowLowercase or allowUppercase is true, but not both
                        if (allowUppercase)
                            sb.Append("A-Z");
                        if (allowLowercase)
                            sb.Append("a-z");
                        if (allowDigits)
                            sb.Append("0-9");
                        // Whitespace is always admitted by the class, so inner spaces pass even
                        // when no flag is set; with all three flags false the class is just "[\s]"
                        // and every other character must come from otherCharacters.
                        sb.Append("\\s]");
                        string s2 = sb.ToString();
                        // Status is set to Ok up front and only the first rejected character turns
                        // it to Invalid, so a string whose characters all pass stays Ok.
                        result.Status = ParseStatus.Ok;
                        for (int i = 0; i < n; i++)
                        {
                            char ci = s[i];
                            // Each character is tested on its own against the one-character class;
                            // otherCharacters is consulted only for characters the class rejects,
                            // and a null array means no extras are allowed.
                            if (Regex.IsMatch(ci.ToString(), s2) == false)
                            {
                                if (otherCharacters == null || StringLib.IsComposedOfCharactersFrom(ci, otherCharacters) == false)
                                {
                                    result.LocationOfError = i + 1;
                                    // Worked case: allowUppercase true, allowLowercase false, text
                                    // "Abc". 'A' matches A-Z; 'b' fails, is a letter and one case
                                    // is restricted, so IsIncorrectCase is set, LocationOfError is
                                    // 2 and the reason says lowercase letters are not expected.
                                    if (restrictedToOnlyOneCase && Char.IsLetter(ci))
                                    {
                                        result.IsIncorrectCase = true;
                                        if (allowLowercase)
                                            result.Reason = "is not expected to contain uppercase letters";
                                        else
                                            result.Reason = "is not expected to contain lowercase letters";
                                    }
                                    else
                                    {
                                        // A character outside both the class and otherCharacters
                                        // that is not a wrong-case letter, such as '#' with no
                                        // extras given, gets a reason naming its ordinal position
                                        // and StringLib's description of the character.
                                        result.Reason = "is defined such that the " + StringLib.ToOrdinal(result.LocationOfError, false) + " character (" + StringLib.CharacterDecription(ci) + ") is not considered valid";
                                    }

                                    result.Status = ParseStatus.Invalid;
                                    result.IsInvalidCharacter = true;
                                    // Only the first offending character is reported; the loop
                                    // stops here so LocationOfError and Reason describe that one.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        // The user may not enter any value at all, so we have to be able to handle 0-length input.
        public static ResultOfParseForNumber ParseForDecimal(this string sText, bool bAllowNegative, double minimumValue, double maximumValue)
        {
            // The text is read by ParseForNumericValue with fractions allowed; the sign rule and
            // the bounds are then applied only when that reader returned Ok, so an Empty or
            // Invalid result passes through with its own reason.
            var result = ParseForNumericValue(sText, false); // false => not whole numbers only
            // If this is a valid number (etc.) but then we get a negative value here too,
            // and the caller says it's not permitted, then we have to go to error status.
            result.IsNegativeOk = bAllowNegative;
            // The negative check wins over the bounds: a refused negative is reported as negative
            // and the minimum and maximum are not tested. Both bounds are inclusive, so a value
            // equal to minimumValue or maximumValue is accepted.
            if (result.IsOk)
            {
                if (result.IsNegative && bAllowNegative == false)
                {
                    result.Reason = _expressionOfNegativeValue;
                    result.Status = ParseStatus.Invalid;
                }
                else
                {
                    // Determine if the value is above the stipulated minimum.
                    if (result.DoubleValue < minimumValue)
                    {
                        // Worked case: "5" with minimumValue 10 is below the minimum, so the
                        // result turns Invalid with IsTooLow and the reason quotes the minimum as
                        // formatted by double.ToString.
                        result.Reason = "this is less than the minimum value " + minimumValue.ToString();
                        result.Status = ParseStatus.Invalid;
                        result.IsTooLow = true;
                    }
                    // Determine if the value is below the stipulated maximum.
                    else if (result.DoubleValue > maximumValue)
                    {
                        // Worked case: "250" with minimumValue 0 and maximumValue 100 passes the
                        // minimum test and fails here with IsTooHigh.
                        result.Reason = "this exceeds the maximum value " + maximumValue.ToString();
                        result.Status = ParseStatus.Invalid;
                        result.IsTooHigh = true;
                    }
                }
            }

            return result;
        }

        public static ResultOfParseForNumber ParseForDecimal(string sText, bool bAllowNegative)
        {
            // Same as the ranged overload without the bounds: only the sign rule is added to
            // ParseForNumericValue's result, and only when that result is Ok.
            var result = ParseForNumericValue(sText, false); // false => not whole numbers only
            // If this is a valid number (etc.) but then we get a negative value here too,
            // and the caller says it's not permitted, then we have to go to error status.
            result.IsNegativeOk = bAllowNegative;
            if (result.IsOk)
            {
                if (result.IsNegative && bAllowNegative == false)
                {
                    result.Reason = _expressionOfNegativeValue;
                    result.Status = ParseStatus.Invalid;
                }
            }

            return result;
        }

        // The user may not enter any value at all, so we have to be able to handle 0-length input.
        public static ResultOfParseForNumber ParseForDecimal(TextBox textBox, bool bAllowNegative)
        {
            // Delegates to the string overload, then records the TextBox on the result. When IsOk
            // is false the box takes keyboard focus with its whole text selected, so the user can
            // overwrite the bad entry at once.
            var result = ParseForDecimal(textBox.Text, bAllowNegative);
            result.ControlItCameFrom = textBox;
            if (!result.IsOk)
            {
                textBox.Focus();
                textBox.SelectAll();
            }

            return result;
        }

        // The user may not enter any value at all, so we have to be able to handle 0-length input.
        public static ResultOfParseForNumber ParseForDecimal(TextBox textBox)
        {
            // Shorthand for the overload above with negatives refused; the focus and select step
            // on a failed result is the same.
            var result = ParseForDecimal(textBox.Text, false);
            result.ControlItCameFrom = textBox;
            if (!result.IsOk)
            {
                textBox.Focus();
                textBox.SelectAll();
            }

            return result;
        }

        /// <summary>
        /// Reads whole numbers only: ParseForNumericValue is called with the whole-number flag, so
        /// fractions are refused by that reader, though a fraction of zeros only, such as "12.00",
        /// passes as 12.
        /// </summary>
        public static ResultOfParseForNumber ParseForInteger(string sText, bool bAllowNegative)
        {
            // Starts as null so the catch blocks can tell whether the reader returned before an
            // exception was raised; when it did not, a fresh result is made there, ParseForNumber
            // being the alias for ResultOfParseForNumber.
            ResultOfParseForNumber result = null;
            try
            {
                result = ParseForNumericValue(sText, true);
                if (result.IsOk)
                {
                    // The sign check applies only to an Ok result; a negative whole number with
                    // bAllowNegative false becomes Invalid with the shared negative reason.
                    if (bAllowNegative == false && result.IsNegative)
                    {
                        result.IsNegative = true;
                        result.Reason = _expressionOfNegativeValue;
                        result.Status = ParseStatus.Invalid;
                    }
                }

            }
            catch (OverflowException)
            {
                // An overflow reaching here is reported as Invalid with a reason that quotes
                // long.MaxValue as the limit.
                if (result == null)
                    result = new ParseForNumber();
                result.Status = ParseStatus.Invalid;
                result.Reason = "value resulted in an OverflowException - the integer limit is " + long.MaxValue.ToString();
            }
            catch (Exception x)
            {
                // Any other exception also becomes Invalid; the reason quotes the method name, the
                // raw input text and the exception message.
                if (result == null)
                    result = new ParseForNumber();
                result.Status = ParseStatus.Invalid;
                var sb = new StringBuilder();
                sb.Append("Exception in ParseLib.ParseForInteger(\"");
                sb.Append(sText);
                sb.Append("\", ..): ");
                sb.Append(x.Message);
                result.Reason = sb.ToString();
            }

            return result;
        }
        public static ResultOfParseForNumber ParseForInteger(TextBox textBox, bool bAllowNegative)
        {
            // Same pattern as the decimal TextBox overloads: the string parse runs first, the
            // control is recorded, and a result whose IsOk is false moves focus to the box and
            // selects its text.
            var result = ParseForInteger(textBox.Text, bAllowNegative);
            result.ControlItCameFrom = textBox;
            if (!result.IsOk)
            {
                textBox.Focus();
                textBox.SelectAll();
            }

            return result;
        }

        // This will determine if the USER INPUT is in hex or is an integer and react appropriately.
        public static ResultOfParseForNumber ParseForIntegerAsDecimalOrHex(string sText)
        {
            // First see if this is intended to be hex. This is tricky business because
            // hex input can look just like integer input.
            if (StringLib.IsExpressedInHexadecimal(sText))
                return ParseForHexadecimalValue(sText);

            // Text that StringLib.IsExpressedInHexadecimal does not take as hex goes to the
            // whole-number reader with negatives refused, so a negative entry is refused rather
            // than returned as a signed value.
            return ParseForInteger(sText, false);
        }

        // User explicitely requested that the input is hex.
        public static ResultOfParseForNumber ParseForHexadecimalValue(string sText)
        {
            // The result is created before the try block, so every path, including both catch
            // blocks, returns a non-null result.
            var result = new ResultOfParseForNumber();
            try
            {
                // Surrounding spaces are removed before the format tests and before the prefix and
                // suffix stripping.
                string sHex = sText.Trim();

                // Test for String Format: an optional leading '0x', optional trailing 'h' or 'hex',
                // and all hex digits in between.
                Regex rex1 = new Regex(@"^0[xX]?[0-9a-fA-F]+");
                // Only rex1 is anchored, and only at the start; rex2 matches any text holding one
                // hex digit, so the gate below lets through any text containing 0-9, a-f or A-F.
                // Text that is still not pure hex after stripping is rejected later when
                // Convert.ToInt32 throws, and the general catch reports it as Invalid.
                Regex rex2 = new Regex(@"[0-9a-fA-F]+[hH]?");
                Regex rex3 = new Regex(@"[0-9a-fA-F]+Hex", RegexOptions.IgnoreCase);
                Regex rex4 = new Regex(@"&h[0-9a-fA-F]+", RegexOptions.IgnoreCase);
                if (rex1.IsMatch(sHex) || rex2.IsMatch(sHex) || rex3.IsMatch(sHex) || rex4.IsMatch(sHex))
                {
                    // The input is marked as hex as soon as it passes the gate, even if the
                    // conversion below later fails.
                    result.IsHexadecimalInput = true;
                    // Strip optional null characters (instances of '0' 'X' 'h' 'H' 'x' 'hex' "&h") at the beginning or end of the hex string. 

                    // Optionally strip "&h"
                    sHex = StringLib.WithoutAtStart(sHex, "&h", true); // Case Insensitive By Default
                    
                    // Strip "0x".
                    sHex = StringLib.WithoutAtStart(sHex, "0x", true); // Case Insensitive By Default

                    // Strip "hex".
                    sHex = StringLib.WithoutAtEnd(sHex, "hex", true); // Case Insensitive By Default

                    // Strip "h".
                    sHex = StringLib.WithoutAtEnd(sHex, "h", true); // Case Insensitive By Default

                    // Strip "x".
                    sHex = StringLib.WithoutAtEnd(sHex, "x", true); // Case Insensitive By Default

                    // Test the string length.
                    if (sHex.Length > 8)
                    {
                        // The length limit applies to the stripped digits: eight hex digits are 32
                        // bits, so nine digits are refused here as too high before any conversion.
                        // Prefixes are stripped before suffixes and "hex" before "h", so "0x1Fh"
                        // becomes "1F" and "ffhex" becomes "ff".
                        result.Status = ParseStatus.Invalid;
                        result.IsTooHigh = true;
                        int n = sHex.Length;
                        result.Reason = string.Format("this value has {0} hex characters; please enter no more than 8", n);
                    }
                    else
                    {
                        // Convert.ToInt32 with base 16 reads the digits as a 32-bit
                        // two's-complement pattern, so "7FFFFFFF" gives 2147483647 and "FFFFFFFF"
                        // gives -1; a non-hex character left after stripping makes it throw.
                        int iInt32 = Convert.ToInt32(sHex, 16);
                        result.Status = ParseStatus.Ok;
                        result.IntegerValue = iInt32;
                    }


                }
                else
                {
                    // Only text with no hex digit at all fails the gate and lands here.
                    result.Status = ParseStatus.Invalid;
                    result.Reason = "this is not recognized as a valid hexadecimal value.";
                }
            }
            catch (OverflowException)
            {
                if (result == null)
                    result = new ParseForNumber();
                // Overflow is reported against Int32.MaxValue, the range of the value
                // Convert.ToInt32 produces.
                result.Status = ParseStatus.Invalid;
                result.Reason = "value is too large for a 32-bit integer - limit is " + Int32.MaxValue.ToString();

            }
            catch (Exception x)
            {
                if (result == null)
                    result = new ParseForNumber();
                // Other exceptions, including the failure for leftover non-hex characters, become
                // Invalid with the method name, raw input and exception message in the reason.
                result.Status = ParseStatus.Invalid;
                var sb = new StringBuilder();
                sb.Append("Exception in ParseLib.ParseForHexadecimalValue(\"");
                sb.Append(sText);
                sb.Append("\"): ");
                sb.Append(x.Message);
                result.Reason = sb.ToString();
            }

            return result;
        }

        public static ResultOfParseForNumber ParseForNumericValue(string sText, bool bWholeNumberOnly)
        {
            var result = new ResultOfParseForNumber();
            // Mirrors the caller's choice so a result can report whether a fraction would have
            // been acceptable.
            result.IsFractionalPartOk = !bWholeNumberOnly;
            // Status starts as Ok; each later branch that fails replaces it, and each branch that
            // succeeds sets it again before returning.
            result.Status = ParseStatus.Ok;
            // Records whether the plain digits-and-period pass below produced a value; while it is
            // false the text goes on to the character-by-character scan near the end.
            bool bSoFarSoGood = false;
            // Null, "" or a string of spaces counts as Empty here.
            if (string.IsNullOrWhiteSpace(sText))
            {
                // Returns at once with no value and no reason; callers treat Empty separately from
                // Invalid.
                result.Status = ParseStatus.Empty;
                return result;
            }
            // Lower-casing lets the ordinal suffixes and number words match in any letter case;
            // the later scan accepts only digits, signs, commas and points, so nothing is lost for
            // numeric text.
            string s2 = sText.Trim().ToLower();

            // An ordinal is a number that designates the position of a component in a sequence, as first,
            // second, or third. Because ordinals can be expressed as cardinal numbers plus the suffix "th” 
            // (“20th”), they are numerable after all.
            // NOTE: Numerical ordinals can be expressed as words (first, second), 
            // in letter and digits forms (21st, 22nd, and 23rd), or in Roman numerals (XV1). 
            if (s2 != "first" && s2.EndsWith("st"))
            {
                // Worked cases: "21st" loses "st" and becomes 21 with IsOrdinal set; "first",
                // "second", "third", "fifth", "eighth" and "ninth" are left whole for the
                // number-word test, while a word such as "fourth" is cut to "four" and still
                // flagged ordinal. Only one suffix is removed, whatever precedes it.
                result.IsOrdinal = true;
                s2 = s2.Substring(0, s2.Length - 2);
            }
            else if (s2 != "second" && s2.EndsWith("nd"))
            {
                result.IsOrdinal = true;
                s2 = s2.Substring(0, s2.Length - 2);
            }
            else if (s2.EndsWith("th") && s2 != "fifth" && s2 != "eighth" && s2 != "ninth")
            {
                result.IsOrdinal = true;
                s2 = s2.Substring(0, s2.Length - 2);
            }
            else if (s2.EndsWith("rd") && s2 != "third")
            {
                result.IsOrdinal = true;
                s2 = s2.Substring(0, s2.Length - 2);
            }

            int n = s2.Length;
            // An ordinal suffix alone, such as "th", leaves no digits to read.
            if (n == 0)
            {
                result.Status = ParseStatus.Invalid;
                result.Reason = "an ordinal suffix needs a number before it";
                return result;
            }

            // first thing is to determine if ALL the chars are valid digits of 0-9.
            bool allDigits = true;
            // A string of digits only, with no sign, comma or point, is settled in this first
            // pass; anything else, including "-5" or "1,000", goes on to the later paths.
            for (int i = 0; i < n; i++)
            {
                char ci = s2[i];
                if (char.IsDigit(ci) == false)
                {
                    allDigits = false;
                    break;
                }
            }

            if (allDigits == true)
            {
                try
                {
                    long l64BitValue;
                    bool bTest;

                    // Both readings are attempted independently and each value is stored only when
                    // its TryParse succeeds; a run of twenty nines is beyond long's range, so
                    // DecimalValue is filled while Integer64BitValue is not assigned. With no sign
                    // possible here, IsNegative stays false.
                    bTest = long.TryParse(s2, out l64BitValue);
                    if (bTest)
                        result.Integer64BitValue = l64BitValue;

                    decimal dValue;
                    bTest = decimal.TryParse(s2, out dValue);
                    if (bTest)
                        result.DecimalValue = dValue;

                    result.Status = ParseStatus.Ok;
                    return result; // DONE!
                }
                catch (Exception x)
                {
                    // TryParse does not throw for bad digits, so this catch only guards unexpected
                    // failures, turning them into Invalid with the exception message.
                    result.Reason = x.Message;
                    result.Status = ParseStatus.Invalid;
                }

                return result;

            }

            // Not all digits, so let's see if the value is in words, eg "forty-two".
            // Date the examination of hyphens is done in the helper function - it apparently
            // accepts all sorts of input variants.
            int? value;
            bool isOrdinal;
            // Text that is not all digits is offered to StringLib.IsANumberWord next, which
            // reports the value and whether the word was itself ordinal; when it accepts the text
            // none of the numeric paths below run.
            if (StringLib.IsANumberWord(s2, out value, out isOrdinal))
            {
                // So what IS the value??
                if (value != null)
                {
                    // The nullable int is unwrapped to int and widened to decimal; number words
                    // carry no fraction, so HasFractionalPart is set false.
                    result.NullableDecimalValue = (decimal)(int)value;
                    result.HasFractionalPart = false;
                    result.Status = ParseStatus.Ok;
                }
                else
                {
                    // hmm, this could happen if the user typed something like "minus-zero" which is spoken, yes, but not a number.
                    result.Status = ParseStatus.Empty;
                }
                // The helper's ordinal flag is only added: an IsOrdinal set earlier by suffix
                // stripping stays set even when the helper reports false.
                if (isOrdinal)
                    result.IsOrdinal = true;
                return result;
            }

            // Next thing we must do is see if the value is fractional. In other words,
            // do we see a decimal point in the text? It's okay if the number is not actually
            // fractional. The decimal point just has to be present.
            int ixDecimal = s2.IndexOf('.');
            // ixDecimal is the first '.' only, or -1 when there is none; the final scan uses it to
            // spot a second point and to separate integer digits from fraction digits.
            bool bIsFractional = (ixDecimal >= 0);
            // In whole-number mode a point is tolerated when every character after it is '0' or
            // ',': "12.00" and "12." go on, while "12.50" stops here as Invalid with
            // HasFractionalPart set.
            if (bWholeNumberOnly && bIsFractional)
            {
                bool bFractionalityIsNearlyIntegral = true;
                string s3 = s2.Substring(ixDecimal + 1);
                int m = s3.Length;
                if (m > 0)
                {
                    for (int i = 0; i < m; i++)
                    {
                        if (s3[i] != '0' && s3[i] != ',')
                        {
                            bFractionalityIsNearlyIntegral = false;
                            break;
                        }
                    }
                }
                if (!bFractionalityIsNearlyIntegral)
                {
                    result.Status = ParseStatus.Invalid;
                    result.HasFractionalPart = true;
                    result.Reason = "this has a fractional part, but a whole number is called for";
                    return result;
                }
            }
            // Without a point, Int32.Parse with default styles reads an optional leading sign and
            // digits, so "-42" gives -42 with IsNegative set. Text it cannot read, such as "1,234"
            // or a value past Int32's range, throws and falls through to the later paths, which
            // can still accept it.
            if (bIsFractional == false)
            {
                result.HasFractionalPart = false;
                try
                {
                    int i = Int32.Parse(s2);
                    if (i < 0)
                        result.IsNegative = true;
                    result.NullableDecimalValue = (decimal)i;
                    result.Status = ParseStatus.Ok;
                    return result;
                }
                catch (Exception)
                {
                    // some other funny value probably, such as too high, or an empty string
                    bSoFarSoGood = false;
                }
            }



            // So, we now think that the value is NOT a number-in-words, and that it's NOT fractional (well we
            // didn't see a decimal point ('.') anyway).
            // It is conceivable that we are expecting a value that is just decimal digits 0 - 9 only, except that 
            // it could be wrong regarding the decimal-point or negative for instance.
            if (StringLib.IsOnlyDigitsAndPeriod(s2))
            {
                // When StringLib.IsOnlyDigitsAndPeriod accepts the text, Decimal.Parse with
                // NumberStyles.Any reads it directly; that style admits signs, group separators, a
                // point and currency symbols of the current culture.
                try
                {
                    decimal decValue = Decimal.Parse(s2, NumberStyles.Any);
                    result.NullableDecimalValue = decValue;
                    result.Status = ParseStatus.Ok;
                    if (decValue < 0)
                        result.IsNegative = true;
                    // Decimal.Remainder by one isolates the fraction: "2.50" leaves 0.50, so
                    // HasFractionalPart is set, while "12.00" leaves 0 and counts as whole even
                    // though it has a point.
                    if (Decimal.Remainder(decValue, Decimal.One) != 0)
                    {
                        result.HasFractionalPart = true;
                        if (bWholeNumberOnly)
                        {
                            // In whole-number mode a real fraction returns Invalid here; a value
                            // with only zeros after the point was already let through by the
                            // earlier check.
                            result.Status = ParseStatus.Invalid;
                            result.Reason = "Only whole integer values permited";
                            return result;
                        }
                    }
                    // Success skips the character scan, so the value parsed here is the final
                    // answer.
                    bSoFarSoGood = true;
                }
                catch (Exception x)
                {
                    // A parse failure here is recorded as Invalid, but bSoFarSoGood stays false,
                    // so the scan below still runs and sets the final status.
                    result.Status = ParseStatus.Invalid;
                    result.Reason = x.Message;
                    bSoFarSoGood = false;
                }
            }


            if (bSoFarSoGood == false)
            {
                // From here the text is checked character by character, sign, grouping commas and
                // points included, then rebuilt without commas or a plus sign and parsed once
                // more.
                int len2 = s2.Length;

                // Handle case of the single digit - this *should* have been exercised by any of the pathways earlier in this function
                if (len2 == 1 && char.IsDigit(s2[0]) == false)
                {
                    // Worked case: "x" is one non-digit character and is refused here; a single
                    // digit never reaches this point because the all-digits pass returned it.
                    result.Status = ParseStatus.Invalid;
                    result.Reason = "a single " + StringLib.CharacterDecription(s2[0]) + " is not something we can interpret as a number";
                    return result;
                }

                // Strip trailing zeroes if they are (a) after a decimal-point and (2) after the tens-digit
                if (bIsFractional)
                {
                    // Walks back from the end counting '0' characters, stepping over commas, and
                    // at the first other character cuts the counted zeros: "-1,250.500" becomes
                    // "-1,250.5" and "10.0" becomes "10.". Because the walk breaks at the first
                    // character that is neither '0' nor ',', only characters after the point can
                    // be removed, so ixDecimal, found before the cut, still marks the point.
                    int howMany = 0;
                    for (int i = len2 - 1; i > 0; i--)
                    {
                        char ch = s2[i];
                        if (ch == '0')
                            howMany++;
                        else if (ch != ',')
                        {
                            if (howMany > 0)
                                s2 = s2.Substring(0, len2 - howMany);
                            break;
                        }
                    }
                    len2 = s2.Length;
                }

                // After the sign-free paths, a first character other than a digit or a leading
                // '-' or '+' ends the scan; the sign branches below take the leading sign.
                char cFirst = s2[0];
                // After the strip, the first character must be a digit or a sign; text starting
                // with a letter or any other symbol is refused here with a reason naming that
                // character.
                if (!char.IsDigit(cFirst) && cFirst != '-' && cFirst != '+')
                {
                    result.Status = ParseStatus.Invalid;
                    result.Reason = "the first character, " + StringLib.CharacterDecription(cFirst) + ", is unexpected: please put only numeric digits";
                    return result;
                }

                // When trailing zeroes are stripped, then all we have left is:
                // (1) maybe a comma - but never the first character
                // (2) maybe a leading '-' at the beginning
                // (3) a single decimal-point character '.'
                // (4) numeric digits for sure
                int numberOfDigits = 0;
                // Scans right to left so that numberOfDigits, which counts only integer-part
                // digits, holds the number of digits to the right of each comma met; ztr receives
                // digits, the point and a leading '-', while commas and a leading '+' are dropped.
                StringBuilder ztr = new StringBuilder();
                for (int i = len2 - 1; i >= 0; i--)
                {
                    char ch = s2[i];
                    if (char.IsDigit(ch))
                    {
                        ztr.Insert(0, ch);
                        if (bIsFractional == false || (bIsFractional && i < ixDecimal))
                            numberOfDigits++;
                    }
                    else if (ch == ',')
                    {
                        // test No.1: if there has been a decimal-point already then we can't check for grouping commas
                        if (bIsFractional && i > ixDecimal)
                        {
                            // A comma to the right of the point is reported as Ambiquous instead
                            // of Invalid, and the scan stops.
                            result.Status = ParseStatus.Ambiquous;
                            result.Reason = "it has a comma after the decimal-point, which makes it possibly ambiquous";
                            return result;
                        }
                        // test No.2: does the person have commas in unexpected places?
                        if ((numberOfDigits % 3) != 0)
                        {
                            // Worked cases: in "1,234" the comma is met after 4, 3 and 2, so
                            // numberOfDigits is 3 and passes; in "12,34" only two digits precede
                            // it in the scan, 2 % 3 is not 0, and the text is refused. Fraction
                            // digits are not counted, so "1,234.56" passes too.
                            result.Status = ParseStatus.Invalid;
                            result.Reason = "a comma is in an unexpected position. For this language (English) you use commas to separate groups of three digits. For example: \"1,234,567\".";
                            return result;
                        }
                    }
                    else if (ch == '.')
                    {
                        if (i != ixDecimal)
                        {
                            // ixDecimal is the first point, so any point met at another index is a
                            // second one: "1.2.3" fails when the scan reaches the point at index
                            // 3.
                            result.Status = ParseStatus.Invalid;
                            result.Reason = "it has more than one decimal-point";
                            return result;
                        }
                        ztr.Insert(0, ch);
                    }
                    else if (ch == '-')
                    {
                        if (i > 0)
                        {
                            // A '-' anywhere but index 0 is refused; at index 0 it is kept so the
                            // final parse sees a negative value.
                            result.Status = ParseStatus.Invalid;
                            result.Reason = "to express a negative value, the hyphen can only be the first character";
                            return result;
                        }
                        ztr.Insert(0, ch);
                    }
                    else if (ch == '+')
                    {
                        if (i > 0)
                        {
                            // A '+' is accepted only at index 0 and is not copied into the rebuilt
                            // text.
                            result.Status = ParseStatus.Invalid;
                            result.Reason = "if you want to include the plus-sign, it should be the first character";
                            return result;
                        }
                    }
                    else
                    {
                        // Any other character, such as a letter after leading digits, is refused
                        // with its 1-based position and StringLib's description of it.
                        result.Status = ParseStatus.Invalid;
                        result.Reason = "the " + StringLib.ToOrdinal(i + 1) + " character, " + StringLib.CharacterDecription(ch) + ", is unexpected: please put only numeric digits";
                        return result;
                    }
                }

                // The rebuilt text holds only digits, at most one point and an optional leading
                // '-': when "-1,234.50" reaches this scan it comes out as "-1234.5".
                s2 = ztr.ToString();

                // Let's bounce all entries that are like, absurdly long.
                if (s2.Length > 39)
                {
                    result.Reason = "it is too long a value";
                    result.Status = ParseStatus.Invalid;
                    result.IsTooHigh = true;
                    return result;
                }

                try
                {
                    // decimal holds values up to about 7.9 × 10^28, so a longer whole number that
                    // passed the cap makes Decimal.Parse throw OverflowException, which the catch
                    // below reports.
                    decimal decValue = Decimal.Parse(s2, NumberStyles.Any);
                    result.NullableDecimalValue = decValue;
                    result.Status = ParseStatus.Ok;
                    if (decValue < 0)
                        result.IsNegative = true;
                    // Same fraction test as the first decimal pass; here a fraction in
                    // whole-number mode only changes Status and Reason, and the method still falls
                    // through to the common return.
                    if (Decimal.Remainder(decValue, Decimal.One) != 0)
                    {
                        result.HasFractionalPart = true;
                        if (bWholeNumberOnly)
                        {
                            result.Status = ParseStatus.Invalid;
                            result.Reason = "Only whole integer values permited";
                        }
                    }
                }
                catch (Exception x)
                {
                    // The reason quotes the rebuilt text rather than the user's original entry,
                    // followed by the exception message.
                    result.Status = ParseStatus.Invalid;
                    StringBuilder sb = new StringBuilder();
                    sb.Append("an ");
                    sb.Append("Exception");
                    sb.Append(" was raised trying to interpret what you entered as a number (\"");
                    sb.Append(s2);
                    sb.Append("\"): ");
                    sb.Append(x.Message);
                    result.Reason = sb.ToString();
                }
            }

            return result;
        }

        public static ResultOfParseForBoolean ParseForBoolean(string text)
        {
            var result = new ResultOfParseForBoolean(); ;
            try
            {
                // A nullable boolean is a tri-state type that can be true, false or not-set-at-all.
                if (string.IsNullOrWhiteSpace(text))
                {
                    result.Status = ParseStatus.Empty;
                    result.NullableBooleanValue = null; // like a boolean value where HasValue == false; Nullable<bool> works both ways.
                    result.Reason = _expressionOfEmptyValue;
                }
                else
                {
                    // Trimmed and lower-cased, so "Yes", " TRUE " and "ON" all match the word
                    // lists below.
                    string s2 = text.Trim().ToLower();
                    // Worked cases: "off" and "zero" give false, "one" gives true; the word lists
                    // are checked before hexadecimal, so "0" and "1" never reach the hex path.
                    if (s2 == "0" || s2 == "no" || s2 == "false" || s2 == "off" || s2 == "zero")
                    {
                        result.BooleanValue = false;
                        result.Status = ParseStatus.Ok;
                    }
                    else if (s2 == "1" || s2 == "yes" || s2 == "true" || s2 == "on" || s2 == "one")
                    {
                        result.BooleanValue = true;
                        result.Status = ParseStatus.Ok;
                    }
                    else if (StringLib.IsExpressedInHexadecimal(s2))
                    {
                        // Text the helper takes as hex is converted by ParseForHexadecimalValue
                        // and accepted only when it equals 0 or 1; a converted 2 is Invalid with a
                        // reason asking for 0 or 1.
                        var hexResult = ParseLib.ParseForHexadecimalValue(s2);
                        if (hexResult.IsOk)
                        {
                            if (hexResult.IntegerValue == 0)
                            {
                                result.BooleanValue = false;
                                result.Status = ParseStatus.Ok;
                            }
                            else if (hexResult.IntegerValue == 1)
                            {
                                result.BooleanValue = true;
                                result.Status = ParseStatus.Ok;
                            }
                            else
                            {
                                result.Reason = "this value needs to be 0 or 1";
                                result.NullableBooleanValue = null;
                                result.Status = ParseStatus.Invalid;
                            }
                        }
                        else
                        {
                            // A hex-looking text the converter rejects gets the general boolean
                            // reason, not the converter's own.
                            result.Reason = _expressionOfReqForBoolean;
                            result.NullableBooleanValue = null;
                            result.Status = ParseStatus.Invalid;
                        }

                    }
                    else
                    {
                        // Anything else is Invalid with the shared boolean reason and no value.
                        result.Reason = _expressionOfReqForBoolean;
                        result.NullableBooleanValue = null;
                        result.Status = ParseStatus.Invalid;
                    }
                }
            }
            catch (Exception x)
            {
                if (result == null)
                    result = new ResultOfParseForBoolean();
                // An unexpected exception is reported as Invalid with the method name, raw text
                // and message.
                result.Status = ParseStatus.Invalid;
                var sb = new StringBuilder();
                sb.Append("Exception in ParseLib.ParseForBoolean(\"");
                sb.Append(text);
                sb.Append("\"): ");
                sb.Append(x.Message);
                result.Reason = sb.ToString();
            }

            return result;
        }

        public static ResultOfParseForMoney ParseForMoney(string sText)
        {
            // Stays empty when no currency marker is found, so a plain number yields an empty
            // CurrencyString.
            string sCurrency = "";

            // Null or blank text returns Empty with no currency.
            if (string.IsNullOrWhiteSpace(sText))
                return new ResultOfParseForMoney() { Status = ParseStatus.Empty };

            var s = sText.Trim();
            var firstHasNegative = false;
            // A leading minus is removed and remembered so the currency marker can be found behind
            // it, as in "-$5"; a lone "-" is not stripped and goes on to the decimal parser as is.
            if (s.Length > 1 && s[0] == '-')
            {
                firstHasNegative = true;
                s = s.Substring(1);
            }

            // A dollar sign with no digits, including "-$" once the minus is taken off, returns
            // Empty with USD recorded and no value.
            if (s.Length == 1 && s.Equals("$"))
                return new ResultOfParseForMoney() { Status = ParseStatus.Empty, CurrencyString = "USD" };


            // Markers are tried in this order and only the first match is removed: a leading "$",
            // a leading "USD", a trailing "$", a trailing "USD", a trailing "dollar" in any case,
            // then a trailing "dollars" with exact case. "USD" alone leaves an empty string, which
            // the decimal parser reports as Empty.
            if (s[0] == '$')
            {
                sCurrency = "USD";
                s = s.Substring(1);
            }
            else if (s.StartsWith("USD"))
            {
                sCurrency = "USD";
                s = s.Substring(3);
            }
            else if (s.EndsWith("$"))
            {
                sCurrency = "USD";
                s = s.Substring(0, s.Length - 1);
            }
            else if (s.EndsWith("USD"))
            {
                sCurrency = "USD";
                s = s.Substring(0, s.Length - 3);
            }
            else if (s.EndsWith("dollar", StringComparison.CurrentCultureIgnoreCase))
            {
                sCurrency = "USD";
                s = s.Substring(0, s.Length - 6);
            }
            else if (s.EndsWith("dollars"))
            {
                sCurrency = "USD";
                s = s.Substring(0, s.Length - 7);
            }

            // The remembered minus is put back in front of the bare number, so "-$12.50" reaches
            // the decimal parser as "-12.50".
            if (firstHasNegative == true)
                s = "-" + s;

            // Outright just use the decimal number parser, that can bounce silly values, and then put the results
            // into a money-amount type of result.
            var resultOfParseForDecimal = ParseForDecimal(s, true);
            var result = new ResultOfParseForMoney();
            // Fields are copied one by one from the number result, and only those listed here
            // carry over to the money result.
            result.Status = resultOfParseForDecimal.Status;
            result.NullableDecimalValue = resultOfParseForDecimal.NullableDecimalValue;
            result.IsNegative = resultOfParseForDecimal.IsNegative;
            result.HasFractionalPart = resultOfParseForDecimal.HasFractionalPart;
            result.IsOrdinal = resultOfParseForDecimal.IsOrdinal;
            result.Reason = resultOfParseForDecimal.Reason;
            result.IsTooHigh = resultOfParseForDecimal.IsTooHigh;
            result.UpperLimit = resultOfParseForDecimal.UpperLimit;
            // IsNegative is forced true whenever a leading minus was stripped, even if the decimal
            // parser ended Invalid or Empty.
            if (firstHasNegative == true)
                result.IsNegative = true;

            result.CurrencyString = sCurrency;

            return result;
        }

        public static ResultOfParseForFolder ParseForFolder(string sUserInput)
        {
            var result = new ResultOfParseForFolder();
            // Unlike most parsers here, null input throws instead of returning Empty; an empty or
            // blank string is still Empty.
            if (sUserInput == null)
                throw new ArgumentNullException("The input to ParseForFolder must not be null.");

            if (string.IsNullOrWhiteSpace(sUserInput))
            {
                // Blank input means the default disk: IsDiskDefault is set and nothing else is
                // checked.
                result.Status = ParseStatus.Empty;
                result.IsDiskDefault = true;
                result.Reason = _expressionOfEmptyValue;
            }
            else
            {
                var sUser = sUserInput.Trim();
                // Worked cases: "d", "d:" and "d:\" are all read as the bare drive D: with Folder
                // "D:\"; the letter must be an English alphabet letter per StringLib, and whether
                // the result is Ok depends only on the drive being present now.
                if ((sUser.Length == 1 && StringLib.IsEnglishAlphabetLetter(sUser[0])) || 
                    ((sUser.Length == 2 && StringLib.IsEnglishAlphabetLetter(sUser[0]) && sUser[1] == ':')) ||
                    ((sUser.Length == 3 && StringLib.IsEnglishAlphabetLetter(sUser[0]) && sUser[1] == ':' && sUser[2] == '\\')))
                {
                    result.IsDiskDefault = false;
                    result.DriveLetter = sUser[0].ToString().ToUpper();
                    result.Folder = result.DriveLetter + ":\\";
                    result.IsFormatValid = true;
                    if (IsDriveLetterValid(sUser[0]))
                    {
                        result.Status = ParseStatus.Ok;
                        result.Exists = true;
                        result.IsDiskValid = true;

                    }
                    else
                    {
                        result.Status = ParseStatus.Invalid;
                        result.Exists = false;
                        result.IsDiskValid = false;
                        result.Reason = _expressionOfInvalidDrive;
                    }
                    // Bare-drive input always returns here, before any directory test.
                    return result;
                }
                // A longer path with a drive prefix has its drive checked first, so "q:\data" on a
                // machine without Q: fails with the drive reason rather than a missing-folder
                // reason. This check needs a backslash as the third character; "c:/data" skips it
                // and is judged by the tests below.
                if (sUser.Length > 3 && StringLib.IsEnglishAlphabetLetter(sUser[0]) && sUser[1] == ':' && sUser[2] == '\\')
                {
                    result.IsDiskDefault = false;
                    result.DriveLetter = sUser[0].ToString().ToUpper();
                    result.Folder = result.DriveLetter + ":\\";
                    if (IsDriveLetterValid(sUser[0]))
                    {
                        result.IsDiskValid = true;
                    }
                    else
                    {
                        result.Status = ParseStatus.Invalid;
                        result.Exists = false;
                        result.IsDiskValid = false;
                        result.Reason = _expressionOfInvalidDrive;
                        return result;
                    }
                }

                // Directory.Exists decides whether the folder is really there; a relative path is
                // resolved against the process's current directory, and any existing folder is Ok
                // regardless of the patterns below.
                if (Directory.Exists(sUser)) // delegate to .NET instead of implementing it myself
                { 
                    result.Folder = sUser;
                    result.Exists = true;
                    result.IsDiskValid = true;
                    result.IsFormatValid = true;
                    result.Status = ParseStatus.Ok;
                }
                else // process the user input myself
                {
                    // The following Regex specifies

                    // start    drive spec    subdirectory spec      ending in file spec with 3-letter extension
                    // ^        [a-zA-Z]:     [\\\\/]                       ([_a-zA-Z0-9]+[\\\\/]?)*             ([_a-zA-Z0-9]+\.[_a-zA-Z0-9]{0,3})?                $
                    Regex r0 = new Regex(@"^[a-zA-Z]:[\\/]([_a-zA-Z0-9]+[\\/]?)*([_a-zA-Z0-9]+\.[_a-zA-Z0-9]{0,3})?$", RegexOptions.CultureInvariant);
                    // The drive-rooted pattern allows only letters, digits and underscores in each
                    // segment, so a path containing a space or hyphen fails it and falls to the
                    // looser pattern below.
                    Match m0 = r0.Match(sUser);
                    if (m0.Success)
                    {
                        // then the format is valid but not the folder, although the folder may exist
                        result.IsFormatValid = true;
                        // A path that fits the pattern but does not exist keeps Folder as typed;
                        // the reason then tells a missing folder apart from a missing drive.
                        result.Folder = sUser;

                        // see if the drive letter agrees with a drive actually loaded in this movement
                        Regex r1 = new Regex(@"^[a-zA-Z]");
                        // r0 has already required a leading letter, so this match always yields
                        // the drive letter to check.
                        m0 = r1.Match(sUser);
                        if (m0.Success)
                        {
                            if (IsDriveLetterValid(m0.Value[0]))
                            {
                                result.IsDiskValid = true;
                                result.Reason = "That folder does not exist.";
                            }
                            else
                            {
                                result.IsDiskValid = false;
                                result.Reason = "That disk drive is not present at this moment.";
                            }
                        }
                    }
                    else
                    {
                        // This pattern has no start anchor: it succeeds when the text ends in a
                        // separator followed by such segments, as in "\data\logs", and the path is
                        // then treated as one on the default drive.
                        Regex r0P = new Regex(@"[\\/]([_a-zA-Z0-9]+[\\/]?)*([_a-zA-Z0-9]+\.[_a-zA-Z0-9]{0,3})?$", RegexOptions.CultureInvariant);
                        m0 = r0P.Match(sUser);
                        if (m0.Success)
                        {
                            bool haveMaybePathnameForDefaultDrive = false;
                            // DirectoryInfo resolves the text against the process's current
                            // directory, so Parent and Root describe where it would lie; when the
                            // parent exists and is not the root, the reason names the parent's
                            // full path.
                            DirectoryInfo di = new DirectoryInfo(sUser);
                            DirectoryInfo parent = di.Parent;
                            DirectoryInfo root = di.Root;

                            if (parent.Name != root.Name && parent.Exists)
                            {
                                result.Reason = "That folder does not exist on the current drive, but " + parent.FullName + " does.";
                                haveMaybePathnameForDefaultDrive = true;
                            }
                            // Format and disk are both reported valid here; only Exists is false,
                            // and the Status below still ends Invalid.
                            result.IsDiskDefault = true;
                            result.IsDiskValid = true;
                            result.IsFormatValid = true;
                            result.Exists = false;
                            if (!haveMaybePathnameForDefaultDrive)
                            {
                                result.Reason = "That folder does not exist on the current drive.";
                            }
                        }
                        else
                        {
                            result.IsFormatValid = false;
                            // With no pattern matched, the reason is chosen in order: a trailing
                            // period, then the first character StringLib rejects for Windows
                            // pathnames with its 1-based position, and otherwise a general format
                            // reason.
                            if (sUser.EndsWith("."))
                                result.Reason = "a filesystem pathname cannot end with a period";
                            else
                            {
                                bool badCharFound = false;
                                for (int i = 0; i < sUser.Length; i++)
                                {
                                    char ci = sUser[i];
                                    if (!StringLib.IsPathnameCharacterValid(ci))
                                    {
                                        badCharFound = true;
                                        result.Reason = "the " + StringLib.ToOrdinal(i + 1) + " character, \"" + StringLib.CharacterDecription(ci) + "\", cannot be used within a Windows pathname";
                                        break;
                                    }
                                }
                                if (!badCharFound)
                                    result.Reason = "that is an invalid format for a folder";
                            }
                        }
                    }
                    // Every path through this branch ends Invalid with Exists false, even when
                    // format and disk were found valid, because the folder itself was not found.
                    result.Exists = false;
                    result.Status = ParseStatus.Invalid;
                }
            }

            return result;
        }

        public static ResultOfParseForLinearMeasure ParseForLinearMeasure(string sText, bool bAllowNegative, bool bAllowZero)
        {
            var result = new ResultOfParseForLinearMeasure();
            // Only null or "" returns Empty here; spaces alone pass on and are reported Empty by
            // the decimal parser after trimming.
            if (string.IsNullOrEmpty(sText))
            {
                result.Status = ParseStatus.Empty;
                return result;
            }
            // Lower-cased once so the unit words are compared in lower case only.
            string s = sText.Trim().ToLower();
            string sNumberPart = s;
            // For experts who want to know where these scaling factors came from, please see http://en.wikipedia.org/wiki/Conversion_of_units
            string unitString = null;
            // Zero stands for no unit found; the conversion to meters below is skipped while it
            // stays zero.
            decimal multiplicand = 0;
            // Units are tested in order and the first match wins. Each test matches a whole unit
            // word, so a longer unit whose name contains an earlier one (for example "millimeter"
            // contains "meter") is not caught by the earlier test.
            if (StringLib.TestIfContainsAndRemove(s, "meter", "m", out sNumberPart))
            {
                unitString = "meter"; multiplicand = 1;
            }
            else if (StringLib.TestIfContainsAndRemove(s, "inch", "inches", "in", out sNumberPart))
            {
                // Each branch records the unit name and how many meters one unit holds: an inch is
                // 0.0254, a foot 0.3048, a yard 0.9144 and a mile 1609.344.
                unitString = "inch"; multiplicand = (decimal)0.0254;
            }
            else if (StringLib.ContainsRoot(s, "foot") || StringLib.ContainsRoot(s, "feet") || StringLib.ContainsRoot(s, "ft") || s.Contains("'"))
            {
                unitString = "foot"; multiplicand = (decimal)0.3048;
            }
            else if (StringLib.ContainsRoot(s, "yard") || StringLib.ContainsRoot(s, "yd"))
            {
                unitString = "yard"; multiplicand = (decimal)0.9144;
            }
            else if (StringLib.ContainsRoot(s, "mile") || StringLib.ContainsRoot(s, "mi"))
            {
                unitString = "mile"; multiplicand = (decimal)1609.344;
            }
            else if (StringLib.ContainsRoot(s, "milimeter") || StringLib.ContainsRoot(s, "millimeter") || StringLib.ContainsRoot(s, "mm"))
            {
                unitString = "millimeter"; multiplicand = (decimal)0.001;
            }
            else if (StringLib.ContainsRoot(s, "centimeter") || StringLib.ContainsRoot(s, "cm"))
            {
                unitString = "centimeter"; multiplicand = (decimal)0.01;
            }
            else if (StringLib.ContainsRoot(s, "decimeter") || StringLib.ContainsRoot(s, "dm"))
            {
                unitString = "decimeter"; multiplicand = (decimal)0.1;
            }
            else if (StringLib.ContainsRoot(s, "kilometer") || StringLib.ContainsRoot(s, "killometer") || StringLib.ContainsRoot(s, "km"))
            {
                unitString = "kilometer"; multiplicand = (decimal)1000;
            }
            else if (StringLib.ContainsRoot(s, "fathom"))
            {
                unitString = "fathom"; multiplicand = (decimal)1.8288;
            }
            else if (StringLib.ContainsRoot(s, "micrometer") || StringLib.ContainsRoot(s, "um"))
            {
                unitString = "micrometer"; multiplicand = (decimal)0.000001;
            }
            else if (StringLib.ContainsRoot(s, "nanometer") || StringLib.ContainsRoot(s, "nm"))
            {
                unitString = "nanometer"; multiplicand = (decimal)0.000000001;
            }
            else if (StringLib.ContainsRoot(s, "angstrom"))
            {
                unitString = "angstrom"; multiplicand = (decimal)0.0000000001;
            }
            else
            {
                // if no unit is found, then it conceivably makes sense to send the entire input
                // through the Parser for decimals.
                sNumberPart = s;
            }

            // Exploits delegation of heaving lifting to the ParseForDecimal function.
            // The number result is copied over, as ParseForMoney does; it cannot be cast.
            var resultOfParseForDecimal = ParseForDecimal(sNumberPart, bAllowNegative);
            result.Status = resultOfParseForDecimal.Status;
            result.Reason = resultOfParseForDecimal.Reason;
            result.NullableDecimalValue = resultOfParseForDecimal.NullableDecimalValue;
            result.IsNegative = resultOfParseForDecimal.IsNegative;
            result.HasFractionalPart = resultOfParseForDecimal.HasFractionalPart;
            result.Units = unitString;
            // The meter value is filled in only when IsBad is false and a unit was recognized.
            // Worked case: a number part of 3 with the foot factor gives 3 × 0.3048 = 0.9144,
            // stored as a double.
            if (!result.IsBad)
            {
                if (multiplicand != 0)
                {
                    decimal convertedValue = result.DecimalValue * multiplicand;
                    result.ValueInMeters = (double)convertedValue;
                }
            }

            return result;
        }

        public static ResultOfParseForLinearMeasure ParseForLinearMeasure(string sText, bool bAllowNegative)
        {
            // Zero is allowed; only the negative rule comes from the caller.
            return ParseForLinearMeasure(sText, bAllowNegative, true);
        }

        public static ResultOfParseForLinearMeasure ParseForLinearMeasure(string sText)
        {
            // Zero is allowed and negatives are refused.
            return ParseForLinearMeasure(sText, false, true);
        }

        public static ResultOfParseForEmailAddress ParseForEmailAddress(string sAddress)
        {
            var result = new ResultOfParseForEmailAddress();
            // Null or "" is Empty with a reason; spaces alone are trimmed to "" and then fail the
            // pattern as Invalid.
            if (string.IsNullOrEmpty(sAddress))
            {
                result.Status = ParseStatus.Empty;
                result.Reason = "You did not enter a value for the email address.";
            }
            else
            {
                var sa = sAddress.Trim();
                // The pattern takes a local part of letters, digits, '_', '-' and '.', then '@',
                // then either a bracketed run of three dotted numeric groups or one or more labels
                // each ending in '.', and finally a top-level part of 2 to 4 letters or 1 to 3
                // digits with an optional closing ']'; a five-letter top-level part does not
                // match.
                var rex = new Regex(@"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
                if (rex.IsMatch(sa))
                {
                    result.Status = ParseStatus.Ok;
                }
                else
                {
                    result.Status = ParseStatus.Invalid;
                    // The reason is picked by checking '@' first, then '.', so text lacking both
                    // gets only the '@' reason.
                    if (sa.IndexOf('@') == -1)
                        result.Reason = "It should contain one asterisk (\"@\")";
                    else if (sa.IndexOf('.') == -1)
                        result.Reason = "It should contain one period";
                    else
                        result.Reason = "It is in an invalid format";
                }
            }

            return result;
        }

        public static ResultOfParseForEmailAddress ParseForEmailAddress(TextBox textBox)
        {
            // Same pattern as the other TextBox overloads: the control is recorded and, when IsOk
            // is false, focused with its text selected.
            var result = ParseForEmailAddress(textBox.Text);
            result.ControlItCameFrom = textBox;
            if (!result.IsOk)
            {
                textBox.Focus();
                textBox.SelectAll();
            }

            return result;
        }

        public static ResultOfParseForTime ParseForTime(string inputText)
        {
            var result = new ResultOfParseForTime();

            // First TRIM the string.
            var s = inputText.Trim();

            // Check first: find an empty string
            if (string.IsNullOrEmpty(s))
                result.Status = ParseStatus.Empty;

            // anticipated hour:minutes spec 
            else if (s.Contains(":"))
            {
                // Upper-cased so "am" and "pm" are matched in either case.
                string sUpper = s.ToUpper();
                int l = sUpper.Length;

                // Minimum time is 12-hour time without AM or PM, so l = 4 min
                if (l >= 4 && char.IsDigit(sUpper[0]) && sUpper[1] == ':' && char.IsDigit(sUpper[2]) && char.IsDigit(sUpper[3]))
                {
                    // This branch handles a one-digit hour, "H:MM": the hour is a single
                    // character, so it is 0 to 9, and the minutes are the next two characters.
                    int hour = int.Parse(sUpper.Substring(0, 1));
                    if (hour > 24)
                    {
                        result.Status = ParseStatus.Invalid;
                        result.Reason = "The value " + s + " is not a recognized time value. An hour value should be 0 to 23.";
                        return result;
                    }
                    int min = int.Parse(sUpper.Substring(2, 2));
                    if (min > 59)
                    {
                        result.Status = ParseStatus.Invalid;
                        result.Reason = "The value " + s + " is not a recognized time value. A minute value should be 00 to 59.";
                        return result;
                    }

                    // We need to check for AM or PM flags, if any.
                    if (l > 4)
                    {
                        // Exactly "AM" right after the minutes, or after one or two spaces, is
                        // accepted; any other tail, such as seconds in "9:05:30", falls through to
                        // the Invalid reason at the end of this branch.
                        if ( (l == 6 && sUpper[4] == 'A' && sUpper[5] == 'M') ||
                             (l == 7 && sUpper[4] == ' ' && sUpper[5] == 'A' && sUpper[6] == 'M') ||
                             (l == 8 && sUpper[4] == ' ' && sUpper[5] == ' ' && sUpper[6] == 'A' && sUpper[7] == 'M') )
                        {
                            if (hour > 12)
                            {
                                result.Status = ParseStatus.Invalid;
                                result.Reason = "The value " + s + " is not a recognized time value. The AM suffix indicates a 12-hour format thus the hour value should be 0 to 12.";
                                return result;
                            }
                            // The date part is today's date from DateTime.Now, not the RightNow
                            // override, and seconds are always zero.
                            var now = DateTime.Now;
                            result.ValueAsDateTime = new DateTime(now.Year, now.Month, now.Day, hour, min, 0);
                            result.Status = ParseStatus.Ok;
                            return result;
                        }
                        else if ((l == 6 && sUpper[4] == 'P' && sUpper[5] == 'M') ||
                             (l == 7 && sUpper[4] == ' ' && sUpper[5] == 'P' && sUpper[6] == 'M') ||
                             (l == 8 && sUpper[4] == ' ' && sUpper[5] == ' ' && sUpper[6] == 'P' && sUpper[7] == 'M'))
                        {
                            if (hour > 12)
                            {
                                result.Status = ParseStatus.Invalid;
                                result.Reason = "The value " + s + " is not a recognized time value. The PM suffix indicates a 12-hour format thus the hour value should be 0 to 12.";
                                return result;
                            }
                            // we accept it and adjust the hour to fit the 24-hour clock
                            hour += 12;
                            var now = DateTime.Now;
                            result.ValueAsDateTime = new DateTime(now.Year, now.Month, now.Day, hour, min, 0);
                            result.Status = ParseStatus.Ok;
                            return result;
                        }
                    }
                    else // no AM or PM suffix
                    {
                        // With no suffix, "7:45" is taken as 07:45 on today's date.
                        var now = DateTime.Now;
                        result.ValueAsDateTime = new DateTime(now.Year, now.Month, now.Day, hour, min, 0);
                        result.Status = ParseStatus.Ok;
                        return result;
                    }
                }
                else if (l >= 5 && char.IsDigit(sUpper[0]) && char.IsDigit(sUpper[1]) && sUpper[2] == ':' && char.IsDigit(sUpper[3]) && char.IsDigit(sUpper[4]))
                {
                    // This branch handles a two-digit hour, "HH:MM", including a leading zero such
                    // as "07:45"; the hour must be 0 to 23 before any suffix is considered.
                    int hour = int.Parse(sUpper.Substring(0, 2));
                    if (hour > 23)
                    {
                        result.Status = ParseStatus.Invalid;
                        result.Reason = "The value " + s + " is not a recognized time value. An hour value should be 0 to 23.";
                        return result;
                    }
                    int min = int.Parse(sUpper.Substring(3, 2));
                    if (min > 59)
                    {
                        result.Status = ParseStatus.Invalid;
                        result.Reason = "The value " + s + " is not a recognized time value. A minute value should be 00 to 59.";
                        return result;
                    }

                    // We need to check for AM or PM flags, if any.
                    if (l > 5)
                    {
                        if ( (l == 7 && sUpper[5] == 'A' && sUpper[6] == 'M') ||
                             (l == 8 && sUpper[5] == ' ' && sUpper[6] == 'A' && sUpper[7] == 'M') ||
                             (l == 9 && sUpper[5] == ' ' && sUpper[6] == ' ' && sUpper[7] == 'A' && sUpper[8] == 'M') )
                        {
                            if (hour > 12)
                            {
                                result.Status = ParseStatus.Invalid;
                                result.Reason = "The value " + s + " is not a recognized time value. The AM suffix indicates a 12-hour format thus the hour value should be 0 to 12.";
                                return result;
                            }
                            // hour % 12 moves midnight to 0: "12:30AM" gives 00:30.
                            var now = DateTime.Now;
                            result.ValueAsDateTime = new DateTime(now.Year, now.Month, now.Day, hour % 12, min, 0);
                            result.Status = ParseStatus.Ok;
                            return result;
                        }
                        else if ((l == 7 && sUpper[5] == 'P' && sUpper[6] == 'M') ||
                             (l == 8 && sUpper[5] == ' ' && sUpper[6] == 'P' && sUpper[7] == 'M') ||
                             (l == 9 && sUpper[5] == ' ' && sUpper[6] == ' ' && sUpper[7] == 'P' && sUpper[8] == 'M'))
                        {
                            // we accept it and adjust the hour to fit the 24-hour clock
                            var now = DateTime.Now;
                            // hour % 12 + 12 maps "12:15 PM" to 12:15 and "01:15 PM" to 13:15.
                            result.ValueAsDateTime = new DateTime(now.Year, now.Month, now.Day, hour % 12 + 12, min, 0);
                            result.Status = ParseStatus.Ok;
                            return result;
                        }

                    }
                    else // no AM or PM suffix
                    {
                        // Without a suffix the two digits are used as a 24-hour hour, so "18:05"
                        // is 18:05 today.
                        var now = DateTime.Now;
                        result.ValueAsDateTime = new DateTime(now.Year, now.Month, now.Day, hour, min, 0);
                        result.Status = ParseStatus.Ok;
                        return result;
                    }
                }
                // Every accepted form has returned: seconds, another suffix or another layout end here.
                result.Status = ParseStatus.Invalid;
                result.Reason = s + " is not a recognized time value.";
            }
            else if (StringLib.IsAllDigits(s))
            {
                int h = -1;
                // A bare number is taken as a whole hour: "14" becomes 14:00 today; a digit run
                // too long for int fails TryParse and is Invalid.
                bool conversionOk = int.TryParse(s, out h);
                if (conversionOk)
                {
                    if (h > 23)
                    {
                        // Numbers above 23 are refused with Status Invalid.
                        result.Status = ParseStatus.Invalid;
                        result.Reason = "The number " + s + " is an ambiquous time value."; ;
                    }
                    else
                    {
                        var now = DateTime.Now;
                        result.ValueAsDateTime = new DateTime(now.Year, now.Month, now.Day, h, 0, 0);
                        result.Status =  ParseStatus.Ok;
                    }
                }
                else
                {
                    result.Status = ParseStatus.Invalid;
                    result.Reason = s + " is not a recognized time value.";
                }
            }
            else
            {
                result.Status = ParseStatus.Invalid;
                result.Reason = s + " is not a recognized time value.";
            }

            return result;
        }

        public static ResultOfParseForDate ParseForDate(string sWhen)
        {
            var result = new ResultOfParseForDate();

            // Maybe we don't need to do anything at all time can be parsed correctly maybe on the first go?
            DateTime legitDate;
            // DateTime.TryParse with the current culture handles ordinary date and time text
            // first; the day-name rules below run only when it fails.
            bool testSuccessful = DateTime.TryParse(sWhen, out legitDate);
            if (testSuccessful == true)
            {
                result.Status = ParseStatus.Ok;
                result.NullableDateValue = legitDate;
            }
            else // apply other rules.
            {
                // Split with no arguments breaks on whitespace, and only the first token is tested
                // as a day name, so in "friday afternoon" only "friday" is examined.
                string[] toks = sWhen.Split();
                int nDaysAhead = 0;
                DayOfWeek theDay;
                bool isDayName = false;
                if (toks.Length > 0)
                {
                    isDayName = StringLib.IsADayOfTheWeek(toks[0], out theDay);
                    if (isDayName)
                    {
                        // nDaysAhead is not yet a distance: it is the DayOfWeek number plus one,
                        // Sunday 1 through Saturday 7; each case below turns it into the count of
                        // days to the next such weekday.
                        nDaysAhead = ((int)theDay) + 1;
                    }
                }

                // Invalid is preset, so input that is not a day name, and any case that breaks out
                // of the switch, ends Invalid; no Reason is set on those paths.
                result.Status = ParseStatus.Invalid;
                if (isDayName)
                {
                    // RightNow is read here, so tests can fix the reference day; the time of day
                    // carries into the result because AddDays keeps it.
                    DateTime refDate = RightNow;
                    DayOfWeek dayOfWeekToday = refDate.DayOfWeek;
                    string msg1 = "You specified only a day-of-the-week, which happens to be today but could be next week? Please be more definite.";
                    // Each returning case gives the next occurrence one to six days ahead: a later
                    // day in the week subtracts today's number, an earlier one adds the rest of
                    // the week. Worked case: on a Wednesday, "friday" has nDaysAhead 6 and gives 6
                    // - 4 = 2 days ahead, while "monday" has 2 and gives 2 + 3 = 5.
                    switch (dayOfWeekToday)
                    {
                        case DayOfWeek.Sunday:
                            // From Sunday, Monday (2) is 1 day ahead and Saturday (7) is 6.
                            if (nDaysAhead > 1)
                            {
                                result.NullableDateValue = refDate.AddDays(nDaysAhead - 1);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            break;
                        case DayOfWeek.Monday:
                            if (nDaysAhead > 2)
                            {
                                result.NullableDateValue = refDate.AddDays(nDaysAhead - 2);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            else if (nDaysAhead == 1)
                            {
                                // From a Monday, naming Sunday moves to the coming Sunday, 1 + 5 =
                                // 6 days ahead. Naming Monday itself is Ambiguous.
                                result.NullableDateValue = refDate.AddDays(nDaysAhead + 5);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            else
                            {
                                // Naming today's own weekday is marked Ambiquous and IsIncomplete,
                                // with msg1 as the reason.
                                result.Status = ParseStatus.Ambiquous;
                                result.IsIncomplete = true;
                                result.Reason = msg1;
                            }
                            return result;
                        case DayOfWeek.Tuesday:
                            if (nDaysAhead > 3)
                            {
                                result.NullableDateValue = refDate.AddDays(nDaysAhead - 3);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            else if (nDaysAhead < 3)
                            {
                                result.NullableDateValue = refDate.AddDays(nDaysAhead + 4);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            else
                            {
                                result.Status = ParseStatus.Ambiquous;
                                result.IsIncomplete = true;
                                result.Reason = msg1;
                            }
                            return result;
                        case DayOfWeek.Wednesday:
                            if (nDaysAhead > 4)
                            {
                                result.NullableDateValue = refDate.AddDays(nDaysAhead - 4);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            else if (nDaysAhead < 4)
                            {
                                result.NullableDateValue = refDate.AddDays(nDaysAhead + 3);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            else
                            {
                                result.Status = ParseStatus.Ambiquous;
                                result.IsIncomplete = true;
                                result.Reason = msg1;
                            }
                            return result;
                        case DayOfWeek.Thursday:
                            if (nDaysAhead > 5)
                            {
                                result.NullableDateValue = refDate.AddDays(nDaysAhead - 5);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            else if (nDaysAhead < 5)
                            {
                                result.NullableDateValue = refDate.AddDays(nDaysAhead + 2);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            break;
                        case DayOfWeek.Friday:
                            if (nDaysAhead > 6)
                            {
                                result.NullableDateValue = refDate.AddDays(nDaysAhead - 6);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            else if (nDaysAhead < 6)
                            {
                                result.NullableDateValue = refDate.AddDays(nDaysAhead + 1);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            break;
                        case DayOfWeek.Saturday:
                            // From Saturday every other day lies ahead by its own number: "sunday"
                            // (1) is 1 day ahead and "friday" (6) is 6.
                            if (nDaysAhead < 7)
                            {
                                result.NullableDateValue = refDate.AddDays(nDaysAhead);
                                result.Status = ParseStatus.Ok;
                                return result;
                            }
                            break;
                    }
                }
            }

            return result;
        }

        public static ResultOfParseForDate ParseForDate(TextBox txtYear, ComboBox ddlMonth, TextBox txtDay)
        {
            var result = new ResultOfParseForDate();

            var sYear = txtYear.Text;
            int yr = 0;
            var sDay = txtDay.Text;
            int dy = 0;
            // The month comes from the combo box's SelectedValue, which must be a string holding
            // an integer; 0 is read as no month chosen, and an empty year or day box likewise
            // leaves 0.
            int mnth = int.Parse((string)ddlMonth.SelectedValue);


            // (1) Syntax-challenge the year
            if (!string.IsNullOrEmpty(sYear))
            {
                // Year text goes through the whole-number reader with negatives refused; on
                // failure the year box takes focus and ProblemWithYear is set.
                var yResult = ParseForInteger(sYear, false);
                if (yResult.IsBad)
                {
                    result.Status = ParseStatus.Invalid;
                    result.Reason = "Regarding what you entered for the year: " + yResult.Reason;
                    result.ProblemWithYear = true;
                    txtYear.Focus();
                    return result;
                }
                else
                    yr = yResult.IntegerValue;
            }
            // (2) Syntax-challenge the day
            if (!string.IsNullOrEmpty(sDay))
            {
                // Day text is read the same way; on failure the day box takes focus and
                // ProblemWithDay is set.
                var dyResult = ParseForInteger(sDay, false);
                if (dyResult.IsBad)
                {
                    result.Status = ParseStatus.Invalid;
                    result.Reason = "Regarding what you entered for the day: " + dyResult.Reason;
                    result.ProblemWithDay = true;
                    txtDay.Focus();
                    return result;
                }
                else
                {
                    // we will limit the plausible range of dy based on known values of year and month
                    int max = 31;
                    // The day limit uses the real month length only when both year and month are
                    // known and the year is one DateTime holds. For example, February 2024 gives
                    // 29; otherwise the limit is 31.
                    if (yr > 0 && yr <= DateTime.MaxValue.Year && mnth > 0)
                        max = DateTime.DaysInMonth(yr, mnth);

                    // Worked case: day 31 with February 2023 gives max 28 and is refused; with the
                    // year left empty, max stays 31.
                    if ((dyResult.IntegerValue > max))
                    {
                        result.Status = ParseStatus.Invalid;
                        result.Reason = "Please limit the day-of-month value to " + max + " at most."; ;
                        result.ProblemWithDay = true;
                        txtDay.Focus();
                        return result;
                    }
                    else
                    {
                        dy = dyResult.IntegerValue;
                    }
                }
            }

            // All three parts missing counts as Empty with IsIncomplete, not as an error; a day
            // typed as "0" counts as missing.
            if (yr == 0 && mnth == 0 && dy == 0)
            {
                result.Status = ParseStatus.Empty;
                result.IsIncomplete = true;
                return result;
            }
            // Exactly one missing part: the reason names it, its flag is set and focus moves to
            // its control.
            if (yr == 0 && mnth > 0 && dy > 0)
            {
                result.Status = ParseStatus.Invalid;
                result.Reason = "Please indicate the year.";
                result.ProblemWithYear = true;
                result.IsIncomplete = true;
                txtYear.Focus();
                return result;
            }
            else if (yr > 0 && mnth == 0 && dy > 0)
            {
                result.Status = ParseStatus.Invalid;
                result.Reason = "Please indicate the month.";
                result.ProblemWithMonth = true;
                result.IsIncomplete = true;
                ddlMonth.Focus();
                return result;
            }
            else if (yr > 0 && mnth > 0 && dy == 0)
            {
                result.Status = ParseStatus.Invalid;
                result.Reason = "Please indicate the day.";
                result.ProblemWithDay = true;
                result.IsIncomplete = true;
                txtDay.Focus();
                return result;
            }
            // Two missing parts: both flags are set and focus goes to the first missing control in
            // year, month order.
            if (yr == 0 && mnth == 0) // only day provided, but on these combos not at all useful
            {
                result.Status = ParseStatus.Invalid;
                result.Reason = "There's no benefit to providing only PART of a date; please enter the year and month.";
                result.IsIncomplete = true;
                result.ProblemWithYear = true;
                result.ProblemWithMonth = true;
                txtYear.Focus();
                return result;
            }
            else if (yr == 0 && dy == 0) // only month provided, but still not useful
            {
                result.Status = ParseStatus.Invalid;
                result.Reason = "There's no benefit to providing only PART of a date; please enter the year and day.";
                result.IsIncomplete = true;
                result.ProblemWithYear = true;
                result.ProblemWithDay = true;
                txtYear.Focus();
                return result;
            }
            else if (mnth == 0 && dy == 0) // only year provided, but this is the most useful of the two
            {
                result.Status = ParseStatus.Invalid;
                result.Reason = "There's no benefit to providing only PART of a date; please enter the month and day.";
                result.IsIncomplete = true;
                result.ProblemWithMonth = true;
                result.ProblemWithDay = true;
                ddlMonth.Focus();
                return result;
            }
            // NOW we are left with entirely complete operands to the .Net-date constructor; Year, Month, Day!
            try
            {
                // The DateTime constructor makes the final range check: a year above 9999 passes
                // the day check with a limit of 31, is rejected here, and the catch reports the
                // message as Invalid.
                result.NullableDateValue = new DateTime(yr, mnth, dy);
                result.Status = ParseStatus.Ok;
            }
            catch (Exception x)
            {
                result.Status = ParseStatus.Invalid;
                result.Reason = x.Message;
            }
            return result;
        }

        public static ResultOfParseForTimeInterval ParseForTimeInterval(List<string> tokens)
        {
            ResultOfParseForTimeInterval result = new ResultOfParseForTimeInterval();
            int m = tokens.Count;
            // The tokens are a number and a unit, already split by the caller: no tokens is Empty,
            // exactly two are parsed, and any other count is Invalid.
            if (m == 0)
                result.Status = ParseStatus.Empty;
            else if (m == 2)
            {
                // Status starts Ok and is replaced when the number or the unit is refused.
                result.Status = ParseStatus.Ok;
                // The number part goes through ParseForDecimal with negatives refused, so a
                // negative number yields an Invalid interval; an Empty or Invalid status and its
                // reason are copied over unchanged.
                ParseForNumber numberResult = ParseForDecimal(tokens[0], false);
                if (numberResult.IsOk)
                {
                    string sUnit = tokens[1];
                    // Units are matched through StringLib.Matches and converted to seconds by
                    // exact decimal division: "250" with "millisecond" gives 250 / 1000 = 0.25
                    // seconds.
                    if (StringLib.Matches(sUnit, "second"))
                    {
                        result.ValueInSeconds = numberResult.DecimalValue;
                        result.Unit = "second";
                    }
                    else if (StringLib.Matches(sUnit, "millisecond"))
                    {
                        result.ValueInSeconds = numberResult.DecimalValue / 1000m;
                        result.Unit = "millisecond";
                    }
                    else if (StringLib.Matches(sUnit, "microsecond"))
                    {
                        result.ValueInSeconds = numberResult.DecimalValue / 1000000m;
                        result.Unit = "microsecond";
                    }
                    else if (StringLib.Matches(sUnit, "nanosecond"))
                    {
                        result.ValueInSeconds = numberResult.DecimalValue / 1000000000m;
                        result.Unit = "nanosecond";
                    }
                    else if (StringLib.Matches(sUnit, "femtosecond"))
                    {
                        result.ValueInSeconds = numberResult.DecimalValue / 1000000000000000m;
                        result.Unit = "femtosecond";
                    }
                    else if (StringLib.Matches(sUnit, "day"))
                    {
                        // A day is 60 × 60 × 24 = 86400 seconds, computed as a double and cast to
                        // decimal, so 2 days gives 172800 seconds.
                        result.ValueInSeconds = numberResult.DecimalValue * (decimal)(1.0 * 60 * 60 * 24);
                        result.Unit = "day";
                    }
                    else
                    {
                        // A unit not in the list leaves ValueInSeconds and Unit unassigned.
                        result.Status = ParseStatus.Invalid;
                        result.Reason = "unrecognized unit for a time-interval";
                    }
                }
                else
                {
                    result.Status = numberResult.Status;
                    result.Reason = numberResult.Reason;
                }
            }
            else
            {
                result.Status = ParseStatus.Invalid;
                result.Reason = "a time-interval needs a number and a unit";
            }

            return result;
        }

        #region Public Methods

        /// <summary>
        /// Determines whether a drive letter is valid on the computer at the moment we call this.
        /// </summary>
        public static bool IsDriveLetterValid(char driveLetter)
        {
            // Upper-cases the letter so 'c' and 'C' compare alike.
            char cLetter = driveLetter.ToString().ToUpper()[0];
            // DriveInfo.GetDrives lists the logical drives at the moment of the call, including
            // ones that are not ready, such as an empty removable drive, so the answer can change
            // between calls.
            DriveInfo[] drives = DriveInfo.GetDrives();
            bool isDriveLetterValid = false;
            foreach (DriveInfo d in drives)
            {
                // Each drive Name begins with its letter, as in "C:\", so the first character is
                // compared; the loop stops at the first match, and false means no drive has that
                // letter.
                if (d.Name.ToUpper()[0] == cLetter)
                {
                    isDriveLetterValid = true;
                    break;
                }
            }
            return isDriveLetterValid;
        }

        #endregion

    }
}
