/*
 * Reads a file's length and formats a byte count as a short string in binary units.
 */
using System;
using System.IO;

namespace K_FrameUpdate
{
    public static class FileSize
    {
        public static long Get(string filePath)
        {
            return new FileInfo(filePath).Length;
        }

        public static string Format(long size)
        {
            if (size > 1000000000000)
            {
                return "Size exceding 1TB";
            }

            string[] units = { "B", "KB", "MB", "GB" };

            int unitNumber = 0;
            // Each shift divides by 1024 and truncates: 5,000,000 gives 4882 KB, then 4 MB. The
            // 1TB cap keeps the index within GB.
            while (size > (1024))
            {
                unitNumber++;
                size = size >> 10;
            }

            return String.Format("{0} {1}", size, units[unitNumber]);
        }
    }
}
