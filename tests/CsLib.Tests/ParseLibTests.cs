/*
 * Tests ParseLib's parsers for integers, decimals, money, hex, number words, lengths, dates, times
 * and text patterns. Each result object reports a ParseStatus (Ok, Invalid or Empty) and flags
 * that say why an input was refused. ParseLib.RightNow is static state: the day-name test sets it,
 * and date parsing works out the coming day from it.
 */
using System;
using CsLib;
using Xunit;

namespace CsLib.Tests
{
    public class ParseLibTests
    {
        [Fact]
        public void IntegerTextParsesOkInvalidOrEmpty()
        {
            ResultOfParseForNumber good = ParseLib.ParseForInteger("42", false);
            Assert.Equal(ParseStatus.Ok, good.Status);
            Assert.Equal(42, good.IntegerValue);

            ResultOfParseForNumber bad = ParseLib.ParseForInteger("4x2", false);
            Assert.Equal(ParseStatus.Invalid, bad.Status);
            // Of the two failing statuses, only Empty sets IsBad; an Invalid result reports
            // neither IsBad nor IsOk.
            Assert.True(bad.IsBad == false && bad.IsOk == false);

            ResultOfParseForNumber empty = ParseLib.ParseForInteger("", false);
            Assert.Equal(ParseStatus.Empty, empty.Status);
            Assert.True(empty.IsBad);

            // Text made only of blanks counts as Empty, like "", while a bare pair of letters is
            // Invalid.
            Assert.Equal(ParseStatus.Empty, ParseLib.ParseForInteger("   ", false).Status);
            Assert.Equal(ParseStatus.Invalid, ParseLib.ParseForInteger("th", false).Status);
        }

        [Fact]
        public void NumberRulesRejectSignFractionRangeAndMisplacedComma()
        {
            // With the second argument false, negatives are refused: "-5" is Invalid but still
            // sets IsNegative, so the caller can tell why.
            ResultOfParseForNumber negative = ParseLib.ParseForInteger("-5", false);
            Assert.Equal(ParseStatus.Invalid, negative.Status);
            Assert.True(negative.IsNegative);

            ResultOfParseForNumber fraction = ParseLib.ParseForInteger("12.5", false);
            Assert.Equal(ParseStatus.Invalid, fraction.Status);
            Assert.True(fraction.HasFractionalPart);
            // A zero fraction is accepted as an integer; "12.5" is refused with HasFractionalPart.
            Assert.Equal(ParseStatus.Ok, ParseLib.ParseForInteger("12.00", false).Status);

            // The last two arguments bound the value: with 0 to 10 given, 10.5 is above the top
            // and sets IsTooHigh.
            ResultOfParseForNumber tooHigh = ParseLib.ParseForDecimal("10.5", false, 0, 10);
            Assert.Equal(ParseStatus.Invalid, tooHigh.Status);
            Assert.True(tooHigh.IsTooHigh);

            // Commas must group digits in threes: "1,234,567" reads as 1234567, but "12,34" is
            // Invalid.
            Assert.Equal(1234567m, ParseLib.ParseForDecimal("1,234,567", false).DecimalValue);
            Assert.Equal(ParseStatus.Invalid, ParseLib.ParseForDecimal("12,34", false).Status);
        }

        [Fact]
        public void NegativeFractionIsReadWhenNegativesAreAllowed()
        {
            ResultOfParseForNumber negative = ParseLib.ParseForDecimal("-12.5", true);
            Assert.Equal(ParseStatus.Ok, negative.Status);
            Assert.Equal(-12.5m, negative.DecimalValue);
            Assert.True(negative.IsNegative);

            // The sign, the currency symbol and grouping commas are all taken: -$1,234.50 gives
            // -1234.5.
            Assert.Equal(-1234.5m, ParseLib.ParseForMoney("-$1,234.50").DecimalValue);
            Assert.Equal(ParseStatus.Empty, ParseLib.ParseForMoney("   ").Status);
        }

        [Fact]
        public void HexAndNumberWordsAreRead()
        {
            // The 0x prefix selects hex: 0x1F is 1*16 + 15 = 31. Without a prefix, "10" stays
            // decimal 10.
            ResultOfParseForNumber hex = ParseLib.ParseForIntegerAsDecimalOrHex("0x1F");
            Assert.True(hex.IsHexadecimalInput);
            Assert.Equal(31, hex.IntegerValue);
            Assert.Equal(10, ParseLib.ParseForIntegerAsDecimalOrHex("10").IntegerValue);

            // Number words and ordinal suffixes are read: "forty-two" gives 42, and "21st" gives
            // 21 with IsOrdinal set.
            Assert.Equal(42, ParseLib.ParseForInteger("forty-two", false).IntegerValue);
            ResultOfParseForNumber ordinal = ParseLib.ParseForInteger("21st", false);
            Assert.Equal(21, ordinal.IntegerValue);
            Assert.True(ordinal.IsOrdinal);
        }

        [Fact]
        public void LinearMeasureConvertsUnitsToMeters()
        {
            // Units holds the singular unit name. The length is converted to meters: 10 inch *
            // 0.0254 = 0.254 m, and 3 ft * 0.3048 = 0.9144 m, checked to 6 places.
            ResultOfParseForLinearMeasure inches = ParseLib.ParseForLinearMeasure("10 inches");
            Assert.Equal(ParseStatus.Ok, inches.Status);
            Assert.Equal("inch", inches.Units);
            Assert.Equal(0.254, inches.ValueInMeters.Value, 6);

            ResultOfParseForLinearMeasure feet = ParseLib.ParseForLinearMeasure("3 ft");
            Assert.Equal("foot", feet.Units);
            Assert.Equal(0.9144, feet.ValueInMeters.Value, 6);

            Assert.Equal(ParseStatus.Invalid, ParseLib.ParseForLinearMeasure("-2 m").Status);
        }

        [Fact]
        public void DayNameGivesTheComingDayOfThatName()
        {
            // 7 January 2024 is a Sunday; from each day of that week every other day name is read.
            for (int today = 0; today < 7; today++)
            {
                // 7 + today runs from Sunday the 7th to Saturday the 13th, so today equals the
                // DayOfWeek value of RightNow.
                ParseLib.RightNow = new DateTime(2024, 1, 7 + today);
                foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
                {
                    if ((int)day == today)
                        continue;
                    DateTime when = ParseLib.ParseForDate(day.ToString()).NullableDateValue.Value;
                    Assert.Equal(day, when.DayOfWeek);
                    // The day named is always the coming one, 1 to 6 days ahead and never today,
                    // which is why the loop skips today's own name.
                    Assert.InRange((when - ParseLib.RightNow).Days, 1, 6);
                }
            }
        }

        [Fact]
        public void TwoDigitAmHourIsReadOnTheTwelveHourClock()
        {
            // On the 12-hour clock "12:30 AM" is hour 0, and the space before AM is optional; 13
            // cannot carry AM.
            Assert.Equal(0, ParseLib.ParseForTime("12:30 AM").ValueAsDateTime.Hour);
            Assert.Equal(11, ParseLib.ParseForTime("11:30AM").ValueAsDateTime.Hour);
            Assert.Equal(ParseStatus.Invalid, ParseLib.ParseForTime("13:00 AM").Status);
        }

        [Fact]
        public void TimeWithSecondsOrAnotherLayoutIsInvalidWithAReason()
        {
            // Both a time with seconds and a single-digit minute are Invalid, and each comes with
            // a non-empty Reason.
            foreach (string text in new[] { "12:30:45", "1:2" })
            {
                ResultOfParseForTime time = ParseLib.ParseForTime(text);
                Assert.Equal(ParseStatus.Invalid, time.Status);
                Assert.False(string.IsNullOrEmpty(time.Reason), text);
            }
        }

        [Fact]
        public void TextPatternReportsTheFirstOffendingCharacter()
        {
            // LocationOfError counts from 1: the digit in "abc1" is the fourth character, and the
            // 'C' in "abCd" is the third.
            ResultOfParseForTextPattern digit = ParseLib.ParseForText("abc1", true, true, false, null, 0);
            Assert.Equal(ParseStatus.Invalid, digit.Status);
            Assert.Equal(4, digit.LocationOfError);

            ResultOfParseForTextPattern upper = ParseLib.ParseForText("abCd", false, true, false, null, 0);
            Assert.True(upper.IsIncorrectCase);
            Assert.Equal(3, upper.LocationOfError);

            // Passing '-' as an extra character lets "a-b" pass; with 3 as the last argument, the
            // two letters of "ab" are too short.
            Assert.Equal(ParseStatus.Ok, ParseLib.ParseForText("a-b", false, true, false, new[] { '-' }, 1).Status);
            Assert.True(ParseLib.ParseForText("ab", false, true, false, null, 3).IsTooShort);
        }
    }
}
