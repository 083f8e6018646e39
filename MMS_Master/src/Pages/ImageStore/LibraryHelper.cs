/*
 * Collects static helpers for the image store library. They decide which file extensions count as
 * clips or stills, check whether a folder holds any usable file, list the clips of a folder, and
 * reshape paths into share UNC paths or short URIs. Extension tests take the extension with its
 * leading dot and ignore case. SupportedExts is built on first use and then shared by every
 * caller, so any change to that list affects all later checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MMS_Master.CustomControls;
using MMS_Master.Utility;
using System.Xml.Serialization;
using System.Windows;
using LogNut;

namespace MMS_Master.Pages.ImageStore
{
    public class LibraryHelper
    {
        private static List<string> supportedExts;
        public static List<string> SupportedExts
        {
            get
            {
                if (supportedExts == null)
                {
                    // Starts from the image I/O library's own suffix list, then adds six movie and
                    // audio container types. Each literal is lowercased and loses its dot, so
                    // ".AVI" is stored as "avi". No duplicate check is made; a repeat only costs
                    // an extra comparison later.
                    supportedExts = ImageStore_Converter.IxmeZo.Missouri.ImageIO.ImageIO.getSupportedInputStreamFileSuffixes();
                    supportedExts.Add(".AVI".ToLower().Substring(1));
                    supportedExts.Add(".GXF".ToLower().Substring(1));
                    supportedExts.Add(".MOV".ToLower().Substring(1));
                    supportedExts.Add(".MXF".ToLower().Substring(1));
                    supportedExts.Add(".WAV".ToLower().Substring(1));
                    supportedExts.Add(".MPG".ToLower().Substring(1));

                    // eif and isf are removed so they are not treated as clips or stills;
                    // IsImageSupported handles them as image stream files instead. List.Remove
                    // drops only the first matching entry.
                    if (supportedExts.Exists(a => a == ".eif".Substring(1)))
                    {
                        supportedExts.Remove(".eif".Substring(1));
                    }

                    if (supportedExts.Exists(a => a == ".isf".Substring(1)))
                    {
                        supportedExts.Remove(".isf".Substring(1));
                    }
                }

                return supportedExts;
            }
        }

        public static bool HasImage(string path)
        {
            try
            {
                // An empty path gives false. A null or missing folder makes GetFiles throw, which
                // is logged and also gives false. Only the folder's top-level files are examined.
                if (path == "")
                    return false;

                string[] files = System.IO.Directory.GetFiles(path);

                if (files.Length > 0)
                {
                    // Stops at the first image stream file or supported clip or still.
                    foreach (string file in files)
                    {
                        System.IO.FileInfo info = new System.IO.FileInfo(file);
                        if (IsImageSupported(info.Extension)) // for image stream files
                            return true;

                        if (IsSupportedStandardClipStillFormat(info.Extension)) // for clips (non .CMF files)
                            return true;

                    }
                    return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// The clip store lists a clip as "volume/bin/clip" and names it "bin/clip" (it puts its
        /// current volume in front itself), so the volume is dropped: "V:/News/clip1" gives
        /// "News/clip1".
        /// </summary>
        public static string GetClipURIFromClipStoreName(string name)
        {
            // A name without '/' makes IndexOf return -1, so Substring(0) returns the whole name
            // unchanged.
            return name.Substring(name.IndexOf('/') + 1);
        }

        public static bool IsImageSupported(string fileExt)
        {
            // Both extensions are compared with their dot, so "EIF" without a dot gives false.
            return (fileExt.ToLower().Equals(".eif")
                 || fileExt.ToLower().Equals(".isf"));
        }

        public static bool IsAClipFolder(string fileExt)
        {
            // ".cmf" and ".CMF" both match.
            if (fileExt.ToUpper() == ".CMF")
                return true;

            return false;
        }

        public static bool IsSupportedStandardClipStillFormat(string fileExt)
        {
            foreach (string arg in SupportedExts)
            {
                // Entries are stored without a dot while fileExt carries one: ".MOV" lowercases to
                // ".mov" and matches "." + "mov".
                if (fileExt.ToLower() == "." + arg)
                    return true;
            }
            return false;
        }

        public static string GetShareUNC(string dirPath)
        {
            string retPath = dirPath;
            try
            {
                foreach (ShareDrive drive in ShareManagerModel.Instance.ShareDriveList)
                {
                    // Path matching ignores case. A drive with an empty Path is skipped because
                    // every string starts with the empty string.
                    if (drive.Path.Length > 0 && dirPath.StartsWith(drive.Path, System.StringComparison.OrdinalIgnoreCase))
                    {
                        //found our mapping for this directory; start creating a UNC path
                        //remove the local path from the requested directory; we're near the end!
                        string remainderPath = dirPath.Substring(drive.Path.Length);
                        // The remainder must start with a backslash or be empty, so a share on
                        // "D:\Media" does not capture "D:\MediaOld". A path equal to the share
                        // path, such as "D:\Media", returns "\\H\Media\", where H is the local
                        // host name.
                        if (remainderPath.StartsWith("\\") || remainderPath == "")
                        {
                            return LibraryHelper.BuildPath(@"\\" + System.Net.Dns.GetHostName(), drive.ShareName, remainderPath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            //return the path we copied from above
            return retPath;
        }

        public static string BuildPath(string hostName, string shareName, string remainderPath)
        {
            System.Text.StringBuilder retStr = new System.Text.StringBuilder();
            retStr.Append(hostName); //host
            // A separator is added after the host and after the share only when missing. An empty
            // hostName or shareName makes the index -1 and throws IndexOutOfRangeException.
            if (hostName[(hostName.Length - 1)] != @"\"[0]) retStr.Append(@"\");
            retStr.Append(shareName);	//share
            if (shareName[(shareName.Length - 1)] != @"\"[0]) retStr.Append(@"\");
            retStr.Append(remainderPath);
            return retStr.ToString();
        }

        // clips
        public static List<string> GetAllClips(string currentPath)
        {
            // A missing folder yields an empty list, not null. Matches are full file paths in the
            // order GetFileInfos returns them.
            List<string> clips = new List<string>();
            if (System.IO.Directory.Exists(currentPath))
            {
                IList<System.IO.FileInfo> fileInfos = FileFolderSystemHelper.GetFileInfos(currentPath);
                foreach (System.IO.FileInfo file in fileInfos)
                {
                    if (IsSupportedStandardClipStillFormat(file.Extension))
                    {
                        clips.Add(file.FullName);
                    }
                }
            }
            return clips;
        }

        //C:/PCFrame/StillStore/Sounds/
        public static string GetImageURIFromFullPath(string path)
        {
            // Splits on '/' only, so the input needs forward slashes and at least two segments.
            // "C:/PCFrame/StillStore/Sounds/0001.isf" gives "Sounds/0001.isf", while a string
            // without '/' throws IndexOutOfRangeException.
            string [] tempArr = path.Split('/');

            //Sounds
            string parentFolder = tempArr[tempArr.Length - 2];

            //0001.isf
            string fileName = tempArr[tempArr.Length - 1];

            return parentFolder + "/" + fileName;
        }
    }
}
