using System;

namespace CsLib.Color
{
    /// <summary>
    /// Converts a colour given as hue, saturation and brightness (HSB, also called HSV) to RGB.
    /// </summary>
    public class CHSBtoRGB
    {
        /// <summary>
        /// The hue is in degrees (a negative one counts back from 360); saturation and brightness
        /// are fractions from 0 to 1. Hue 0 with full saturation and brightness gives pure red.
        /// </summary>
        public System.Windows.Media.Color ComputeRGB(int hue, float saturation, float brightness)
        {
            double h = ((hue % 360) + 360) % 360;
            double s = Math.Max(0.0, Math.Min(1.0, saturation));
            double v = Math.Max(0.0, Math.Min(1.0, brightness));

            double chroma = v * s;
            double sector = h / 60.0;
            double x = chroma * (1 - Math.Abs((sector % 2) - 1));
            double r = 0, g = 0, b = 0;
            switch ((int)sector)
            {
                case 0: r = chroma; g = x; break;
                case 1: r = x; g = chroma; break;
                case 2: g = chroma; b = x; break;
                case 3: g = x; b = chroma; break;
                case 4: r = x; b = chroma; break;
                default: r = chroma; b = x; break;
            }
            double m = v - chroma;
            return System.Windows.Media.Color.FromRgb(ToByte(r + m), ToByte(g + m), ToByte(b + m));
        }

        private static byte ToByte(double fraction)
        {
            return (byte)Math.Round(fraction * 255.0);
        }
    }
}
