/*
 * Turns mix-effect and related device indices into display names by looking them up in
 * frame-specific dictionaries, and falls back to a prefix plus the number for indices that aren't
 * listed. UpdateDictionaryList picks the physical and logical dictionary pair from the Frame
 * flags. FormatLogicalName, FormatPhysicalName and NumLogicalMEs then read whichever pair is
 * current, so the pair has to be chosen before they are used. All the dictionaries are built once
 * from localized text and fixed strings when the class is first touched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MMS_Master.Localization;
using MMS_Master.Properties;
using System.Windows;

using Devices;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
	public static class MixEffectNameFormatter
	{
		private const string VPEDeviceType = "VPE";
		/// <summary>
		/// The localized logical prefix is declared above the dictionaries, so it already holds its
		/// value when they are built, because static initializers run in textual order.
		/// </summary>
		private static readonly string logicalDeviceType = LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/ME_");
		private static readonly string physicalDeviceType = LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/UserSetups/SuitePrefs/ME");

		/// <summary>
		/// Static initializers run in textual order, so these two fields read the Enchilada
		/// dictionaries before those are assigned, and both start as null. They only hold a
		/// dictionary after UpdateDictionaryList runs, which is why FormatPhysicalName tests for
		/// null.
		/// </summary>
		private static Dictionary<int, string> physicalDeviceDic = physicalEnchiladaDeviceDic;
		private static Dictionary<int, string> logicalDeviceDic = logicalEnchiladaDeviceDic;

		/// <summary>
		/// Keys 1, 2, 3 and 5 give the prefix numbered 1 to 4 (key 5 gives "&lt;prefix&gt; 4"). Key
		/// 4 is PGM, keys 7 to 10 are multiviewers 1 to 4, and key 11 is eDPM. Key 6 is not listed,
		/// so it falls through to the default format.
		/// </summary>
		private static readonly Dictionary<int, string> logicalEnchiladaDeviceDic = new Dictionary<int, string>()
		{
			{1, string.Format("{0} {1}", logicalDeviceType, 1)},
			{2, string.Format("{0} {1}", logicalDeviceType, 2)},
			{3, string.Format("{0} {1}", logicalDeviceType, 3)},
			{5, string.Format("{0} {1}", logicalDeviceType, 4)},
			{4, LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/PGM")},
			{7, string.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/MultiViewerLogical"), 1)},
			{8, string.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/MultiViewerLogical"), 2)},
			{9, string.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/MultiViewerLogical"), 3)},
			{10, string.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/MultiViewerLogical"), 4)},
			{11, LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/eDPM")}
		};

		/// <summary>
		/// Matches the Enchilada logical layout, but uses the literal "ME" instead of the localized
		/// prefix. It also adds keys 12 to 16 for BME 1 to 5, making 15 entries.
		/// </summary>
		private static readonly Dictionary<int, string> logicalSalsaDeviceDic = new Dictionary<int, string>()
		{
			{1, string.Format("{0} {1}", "ME", 1)},
			{2, string.Format("{0} {1}", "ME", 2)},
			{3, string.Format("{0} {1}", "ME", 3)},
			{5, string.Format("{0} {1}", "ME", 4)},
			{4, LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/PGM")},
			{7, string.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/MultiViewerLogical"), 1)},
			{8, string.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/MultiViewerLogical"), 2)},
			{9, string.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/MultiViewerLogical"), 3)},
			{10, string.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/MultiViewerLogical"), 4)},
			{11, LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/eDPM")},
			{12, string.Format("{0} {1}", "BME", 1)},
			{13, string.Format("{0} {1}", "BME", 2)},
			{14, string.Format("{0} {1}", "BME", 3)},
			{15, string.Format("{0} {1}", "BME", 4)},
			{16, string.Format("{0} {1}", "BME", 5)}
		};

		/// <summary>
		/// Keys 1 to 9 name single mix-effects and key 10 is the multiviewer. Keys 11 to 19 (15 is
		/// not listed) give one letter per pair, with two keys per letter: both 11 and 12 give
		/// "&lt;type&gt;-A".
		/// </summary>
		public static int physicalEnchilada4kIndexOffset = 10;
		private static Dictionary<int, string> physicalEnchiladaDeviceDic = new Dictionary<int, string>()
		{
			{1, string.Format("{0}-{1}", physicalDeviceType, "A1")},
			{2, string.Format("{0}-{1}", physicalDeviceType, "A2")},
			{3, string.Format("{0}-{1}", physicalDeviceType, "B1")},
			{4, string.Format("{0}-{1}", physicalDeviceType, "B2")},
			{5, string.Format("{0}-{1}", physicalDeviceType, "CT")},
			{6, string.Format("{0}-{1}", physicalDeviceType, "C1")},
			{7, string.Format("{0}-{1}", physicalDeviceType, "C2")},
			{8, string.Format("{0}-{1}", physicalDeviceType, "D1")},
			{9, string.Format("{0}-{1}", physicalDeviceType, "D2")},
			{10, LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/MultiViewerPhysical")},
			{11, string.Format("{0}-{1}", physicalDeviceType, "A")},
			{12, string.Format("{0}-{1}", physicalDeviceType, "A")},
			{13, string.Format("{0}-{1}", physicalDeviceType, "B")},
			{14, string.Format("{0}-{1}", physicalDeviceType, "B")},
			{16, string.Format("{0}-{1}", physicalDeviceType, "C")},
			{17, string.Format("{0}-{1}", physicalDeviceType, "C")},
			{18, string.Format("{0}-{1}", physicalDeviceType, "D")},
			{19, string.Format("{0}-{1}", physicalDeviceType, "D")}
		};

		/// <summary>
		/// Keys 1 to 6 are A1 to B3 and keys 7 and 8 are the two multiviewers. The merged pair
		/// names sit only on the odd keys 9, 11 and 13.
		/// </summary>
		public static int physicalSchooner4kIndexOffset = 8;
		private static Dictionary<int, string> physicalSchoonerDeviceDic = new Dictionary<int, string>()
		{
			{1, string.Format("{0}-{1}", physicalDeviceType, "A1")},
			{2, string.Format("{0}-{1}", physicalDeviceType, "A2")},
			{3, string.Format("{0}-{1}", physicalDeviceType, "A3")},
			{4, string.Format("{0}-{1}", physicalDeviceType, "B1")},
			{5, string.Format("{0}-{1}", physicalDeviceType, "B2")},
			{6, string.Format("{0}-{1}", physicalDeviceType, "B3")},
			{7, string.Format("{0}", "MV-A")},
			{8, string.Format("{0}", "MV-B")},
			{9, string.Format("M-A1A2")},
			{11, string.Format("M-A3B1")},
			{13, string.Format("M-B2B3")}
		};

		/// <summary>
		/// Uses the fixed VPE prefix for keys 1 to 6. Key 7 is not listed, keys 8 and 9 are
		/// multiviewers, and the pair names sit on keys 10, 12 and 14.
		/// </summary>
		public static int physicalSlapshot4kIndexOffset = 9;
        private static Dictionary<int, string> physicalSlapshotDeviceDic = new Dictionary<int, string>()
		{
			{1, string.Format("{0}-{1}", VPEDeviceType, "1")},
            {2, string.Format("{0}-{1}", VPEDeviceType, "2")},
            {3, string.Format("{0}-{1}", VPEDeviceType, "3")},
            {4, string.Format("{0}-{1}", VPEDeviceType, "4")},
            {5, string.Format("{0}-{1}", VPEDeviceType, "5")},
            {6, string.Format("{0}-{1}", VPEDeviceType, "6")},
			{8, string.Format("{0}", "MV-A")},
			{9, string.Format("{0}", "MV-B")},
            {10, string.Format("VPE-1,2")},
            {12, string.Format("VPE-3,4")},
            {14, string.Format("VPE-5,6")}
		};

        public static int physicalSalsa4kIndexOffset = 10;
		public static int keyerPairOffset = 8;
        /// <summary>
        /// Keys 1 to 9 are VPE-A1 to VPE-C3 and key 10 is MV-A. Each merged name under keys 11 to
        /// 18 appears twice, and the pairs are not always adjacent: M-A3B3 is under both 13 and 16.
        /// </summary>
        private static Dictionary<int, string> physicalSalsaDeviceDic = new Dictionary<int, string>()
		{
            {1, string.Format("{0}-{1}", VPEDeviceType, "A1")},
            {2, string.Format("{0}-{1}", VPEDeviceType, "A2")},
            {3, string.Format("{0}-{1}", VPEDeviceType, "A3")},
            {4, string.Format("{0}-{1}", VPEDeviceType, "B1")},
            {5, string.Format("{0}-{1}", VPEDeviceType, "B2")},
            {6, string.Format("{0}-{1}", VPEDeviceType, "B3")},
            {7, string.Format("{0}-{1}", VPEDeviceType, "C1")},
            {8, string.Format("{0}-{1}", VPEDeviceType, "C2")},
            {9, string.Format("{0}-{1}", VPEDeviceType, "C3")},
            {10, string.Format("{0}", "MV-A")},
            {11, string.Format("{0}-{1}", VPEDeviceType, "M-A1A2")},
            {12, string.Format("{0}-{1}", VPEDeviceType, "M-A1A2")},
            {13, string.Format("{0}-{1}", VPEDeviceType, "M-A3B3")},
            {14, string.Format("{0}-{1}", VPEDeviceType, "M-B1B2")},
            {15, string.Format("{0}-{1}", VPEDeviceType, "M-B1B2")},
            {16, string.Format("{0}-{1}", VPEDeviceType, "M-A3B3")},
            {17, string.Format("{0}-{1}", VPEDeviceType, "M-C1C2")},
            {18, string.Format("{0}-{1}", VPEDeviceType, "M-C1C2")}
		};

		/// <summary>
		/// A listed index returns its stored name. Any other index becomes "&lt;prefix&gt;
		/// &lt;index&gt;"; for example, 6 gives the prefix followed by " 6". The lookup needs
		/// UpdateDictionaryList to have set logicalDeviceDic first.
		/// </summary>
		public static string FormatLogicalName(int logicalIndex)
		{
			if (logicalDeviceDic.ContainsKey(logicalIndex))
			{
				return logicalDeviceDic[logicalIndex];
			}
			return string.Format("{0} {1}", logicalDeviceType, logicalIndex);
		}

		public static string FormatPhysicalName(int physicalIndex)
		{
			// Stays empty when the index isn't listed and the physical prefix is null.
			string physicalDeviceName = string.Empty;
			if (physicalDeviceDic != null && physicalDeviceDic.ContainsKey(physicalIndex))
			{
				physicalDeviceName = physicalDeviceDic[physicalIndex];

				// Salsa is read from the frame at call time, separately from the chosen
				// dictionary. Every name without "MV" loses everything up to its first hyphen:
				// "VPE-A1" becomes "A1", and "VPE-M-A1A2" becomes "M-A1A2" because only the first
				// hyphen counts. "MV-A" is kept whole.
				if (Devices.Frame.Instance.IsSalsa && !physicalDeviceName.Contains("MV"))
				{
					var pos = physicalDeviceName.IndexOf("-");
					physicalDeviceName = physicalDeviceName.Substring(pos+1);

				}
			}
			else if(physicalDeviceType != null)
			{
				// The fallback puts no space between type and number, so index 20 gives the
				// physical prefix directly followed by "20".
				physicalDeviceName = string.Format("{0}{1}", physicalDeviceType, physicalIndex);
			}
			return physicalDeviceName;
		}

		/// <summary>
		/// Counts every logical entry, including PGM, the multiviewers and eDPM, so it gives 10 for
		/// the Enchilada table and 15 for Salsa.
		/// </summary>
		public static int NumLogicalMEs()
		{
			return logicalDeviceDic.Count;
		}

		public static void UpdateDictionaryList()
		{
			// Schooner, Slapshot and Salsa are tested in that order, and any other frame gets the
			// Enchilada pair. Schooner and Slapshot keep the Enchilada logical names and change
			// only the physical table.
			if (Frame.Instance.IsSchooner)
			{
				physicalDeviceDic = physicalSchoonerDeviceDic;
				logicalDeviceDic = logicalEnchiladaDeviceDic;
			}
            else if (Frame.Instance.IsSlapshot)
            {
                physicalDeviceDic = physicalSlapshotDeviceDic;
                logicalDeviceDic = logicalEnchiladaDeviceDic;
            }
            else if (Frame.Instance.IsSalsa )
            {
                physicalDeviceDic = physicalSalsaDeviceDic;
                logicalDeviceDic = logicalSalsaDeviceDic;

            }
            else
			{
				physicalDeviceDic = physicalEnchiladaDeviceDic;
				logicalDeviceDic = logicalEnchiladaDeviceDic;
			}
		}

	}

}
