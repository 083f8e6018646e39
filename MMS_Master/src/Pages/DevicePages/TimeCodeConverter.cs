using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Time codes of the external devices as text and as counts. A time code type holds the frame
    /// rate in its low byte (30, 25, else 24) and 256 for drop-frame; counts are fields, two per
    /// frame, as MarkInTimeCodeConverter shows them. As a converter it takes the same values
    /// (valid flag, count, type) and gives the same text.
    /// </summary>
    public sealed class TimeCodeConverter : IMultiValueConverter
    {
        private const int kDFRAMES = 256;
        private const int kNTSC = 30;
        private const int kPAL = 25;
        private const int kSF = 24;

        private readonly MarkInTimeCodeConverter markInConverter = new MarkInTimeCodeConverter();

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return this.markInConverter.Convert(values, targetType, parameter, culture);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

        /// <summary>
        /// Checks "hh:mm:ss:ff" (';' or '.' may separate too, and digits alone are read from the
        /// right in pairs) against the frame rate of the type, and writes it back as hh:mm:ss:ff
        /// (';' before the frames for drop-frame).
        /// </summary>
        public static bool ValidateTimeCode(ref string timeCode, int type)
        {
            int hours, mins, secs, frames;
            if (!Parse(timeCode, out hours, out mins, out secs, out frames))
            {
                return false;
            }
            int rate = FrameRate(type);
            bool drop = IsDropFrame(type);
            if (hours > 23 || mins > 59 || secs > 59 || frames >= rate ||
                (drop && secs == 0 && frames < 2 && mins % 10 != 0))
            {
                return false;
            }
            timeCode = Format(hours, mins, secs, frames, drop);
            return true;
        }

        /// <summary>
        /// The count of fields of the time code text.
        /// </summary>
        public static uint GetTimeCodeFromString(string timeCode, int type, bool isSlowProgressive)
        {
            return GetTimeCodeFromStringinFrame(timeCode, type, isSlowProgressive) * 2;
        }

        /// <summary>
        /// The count of frames of the time code text; dropped frame numbers are not counted.
        /// </summary>
        public static uint GetTimeCodeFromStringinFrame(string timeCode, int type, bool isSlowProgressive)
        {
            int hours, mins, secs, frames;
            if (!Parse(timeCode, out hours, out mins, out secs, out frames))
            {
                return 0;
            }
            int rate = FrameRate(type);
            int totalMinutes = hours * 60 + mins;
            long count = ((long)totalMinutes * 60 + secs) * rate + frames;
            if (IsDropFrame(type))
            {
                count -= 2 * (totalMinutes - totalMinutes / 10);
            }
            return (uint)Math.Max(0, count);
        }

        /// <summary>
        /// The time code text of a count of fields, after the prefix.
        /// </summary>
        public static string GetTimeCodeString(uint fields, int type, string prefix, bool isSlowProgressive)
        {
            int rate = FrameRate(type);
            bool drop = IsDropFrame(type);
            long frames = fields / 2;
            if (drop)
            {
                // 17982 frames in ten minutes: the first minute keeps frames 00 and 01, the nine
                // others drop them.
                long tens = frames / 17982;
                long rest = frames % 17982;
                frames += 18 * tens + ((rest > 1) ? 2 * ((rest - 2) / 1798) : 0);
            }
            long framesPerDay = 24L * 3600 * rate;
            frames %= framesPerDay;
            int ff = (int)(frames % rate);
            long totalSecs = frames / rate;
            return (prefix ?? string.Empty) + Format((int)(totalSecs / 3600), (int)(totalSecs / 60 % 60), (int)(totalSecs % 60), ff, drop);
        }

        private static int FrameRate(int type)
        {
            int rate = type & 0xFF;
            return (rate == kNTSC || rate == kPAL) ? rate : kSF;
        }

        private static bool IsDropFrame(int type)
        {
            return (type & kDFRAMES) > 0 && FrameRate(type) == kNTSC;
        }

        private static string Format(int hours, int mins, int secs, int frames, bool drop)
        {
            return string.Format("{0:00}:{1:00}:{2:00}{4}{3:00}", hours, mins, secs, frames, drop ? ";" : ":");
        }

        private static bool Parse(string timeCode, out int hours, out int mins, out int secs, out int frames)
        {
            hours = mins = secs = frames = 0;
            if (string.IsNullOrEmpty(timeCode))
            {
                return false;
            }
            string[] parts = timeCode.Trim().Split(':', ';', '.');
            if (parts.Length == 1)
            {
                // Digits alone: "1234" is 00:00:12:34.
                string digits = parts[0].PadLeft(8, '0');
                if (digits.Length > 8 || !Regex.IsMatch(digits, "^[0-9]+$"))
                {
                    return false;
                }
                parts = new[] { digits.Substring(0, 2), digits.Substring(2, 2), digits.Substring(4, 2), digits.Substring(6, 2) };
            }
            if (parts.Length > 4)
            {
                return false;
            }
            int[] values = new int[4];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!int.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out values[4 - parts.Length + i]))
                {
                    return false;
                }
            }
            hours = values[0];
            mins = values[1];
            secs = values[2];
            frames = values[3];
            return true;
        }
    }
}
