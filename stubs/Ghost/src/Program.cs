// Stand-in for the disk imaging tool's status command, as the installer's DiskDriveInfo runs and
// parses it (Windows only; it reads the disks of this PC through WMI):
//   gdisk32 /status      the drive table: one header line, then per disk
//                        "number partitions cylinders heads sectors sizeMB model"
//   gdisk32 N /status    disk N: four header lines, then per partition a line that starts with
//                        its volume ("C:") or "--" when it has none
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;

namespace Ghost
{
    /// <summary>
    /// Reads this PC's disk drives once through WMI, ordered by their Index, and prints either the
    /// drive table or one disk's partitions, depending on the arguments. Partitions and their
    /// volumes come from WMI ASSOCIATORS OF queries keyed by DeviceID. Any other argument pattern,
    /// or a disk number with no matching drive, writes to standard error and returns 1.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            List<ManagementObject> disks = Query("SELECT * FROM Win32_DiskDrive")
                .OrderBy(d => Convert.ToInt32(d["Index"])).ToList();

            if (args.Length == 1 && args[0].Equals("/status", StringComparison.OrdinalIgnoreCase))
            {
                Console.WriteLine("Disk  Parts  Cyls  Heads  Sectors  MB  Model");
                foreach (ManagementObject disk in disks)
                {
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5:0.0} {6}",
                        DiskNumber(disk), Number(disk["Partitions"]), Number(disk["TotalCylinders"]),
                        Number(disk["TotalHeads"]), Number(disk["SectorsPerTrack"]), Megabytes(disk["Size"]), disk["Model"]));
                }
                return 0;
            }

            int number;
            if (args.Length == 2 && args[1].Equals("/status", StringComparison.OrdinalIgnoreCase) && int.TryParse(args[0], out number))
            {
                ManagementObject disk = disks.FirstOrDefault(d => DiskNumber(d) == number);
                if (disk == null)
                {
                    Console.Error.WriteLine("No disk " + number);
                    return 1;
                }

                List<ManagementObject> partitions = Associators("Win32_DiskDrive", (string)disk["DeviceID"], "Win32_DiskDriveToDiskPartition");
                Console.WriteLine("Disk " + number + " " + disk["Model"]);
                Console.WriteLine("Partitions " + partitions.Count);
                Console.WriteLine("Size " + Megabytes(disk["Size"]).ToString("0.0", CultureInfo.InvariantCulture) + " MB");
                Console.WriteLine("Volume  Type  MB  Label");
                foreach (ManagementObject partition in partitions)
                {
                    List<ManagementObject> volumes = Associators("Win32_DiskPartition", (string)partition["DeviceID"], "Win32_LogicalDiskToPartition");
                    if (volumes.Count == 0)
                    {
                        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "   -- {0} {1:0.0}", partition["Type"], Megabytes(partition["Size"])));
                    }
                    foreach (ManagementObject volume in volumes)
                    {
                        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "   {0} {1} {2:0.0} {3}",
                            volume["DeviceID"], volume["FileSystem"], Megabytes(volume["Size"]), volume["VolumeName"]));
                    }
                }
                return 0;
            }

            Console.Error.WriteLine("Usage: gdisk32 [disk] /status");
            return 1;
        }

        // The tool numbers disks from 1.
        private static int DiskNumber(ManagementObject disk)
        {
            return Convert.ToInt32(disk["Index"]) + 1;
        }

        private static long Number(object value)
        {
            return value == null ? 0 : Convert.ToInt64(value);
        }

        private static double Megabytes(object bytes)
        {
            return Number(bytes) / (1024.0 * 1024.0);
        }

        private static List<ManagementObject> Query(string wql)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(wql))
            {
                return searcher.Get().Cast<ManagementObject>().ToList();
            }
        }

        private static List<ManagementObject> Associators(string wmiClass, string deviceId, string assocClass)
        {
            return Query(string.Format("ASSOCIATORS OF {{{0}.DeviceID='{1}'}} WHERE AssocClass = {2}",
                wmiClass, deviceId.Replace("\\", "\\\\"), assocClass));
        }
    }
}
