using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.IO.Compression;
using System.Security.AccessControl;
using System.Security.Principal;




using LogNut;
using CsLib;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// A class containing static methods to work with system and directory info.
    /// </summary>
    public class FileSystemHelper
    {
        /// <summary>
        /// Obtains all subdirectories in a specified path.
        /// </summary>
        /// <param name="path">A string containing directory path</param>
        /// <returns>IList containing all subdirectories relative to the path</returns>       
        public static IList<DirectoryInfo> GetDirInfos(string path)
        {
            // The list is created before the try, so a failed listing still returns a non-null
            // list.
            IList<DirectoryInfo> dirs = new List<DirectoryInfo>();
            try
            {
                // A null, missing or unreadable path throws here before anything has been added,
                // so the catch below leaves the list empty.
                string[] directories = Directory.GetDirectories(path);
                foreach (string dir in directories)
                {
                    DirectoryInfo directory = new DirectoryInfo(dir);
                    dirs.Add(directory);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return dirs;
        }

        /// <summary>
        /// Obtains all files in a specified path.
        /// </summary>
        /// <param name="path">A string containing directory path</param>
        /// <returns>IList containing all files in a directory</returns>
        public static IList<FileInfo> GetFileInfos(string path)
        {
            IList<FileInfo> files = new List<FileInfo>();
            try
            {
                // A null path passes this test, but Directory.Exists returns false for null. Null,
                // empty and missing paths therefore all give an empty list without logging
                // anything.
                if (path != string.Empty)
                {
                    if (Directory.Exists(path))
                    {
                        string[] filee = Directory.GetFiles(path);
                        foreach (string fill in filee)
                        {
                            FileInfo fileInfo = new FileInfo(fill);
                            files.Add(fileInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return files;
        }
        /// <summary>
        /// Returns only the parent folder's own name, not its full path: "C:\Media\Clips" gives
        /// "Media". A root such as "C:\" has no parent and gives null, as do null input and any
        /// exception.
        /// </summary>
        public static string GetParentDir(string path)
        {
            try
            {
                if (path == null)
                {
                    return null;
                }

                DirectoryInfo parent = Directory.GetParent(path);
                if (parent != null)
                {
                    return parent.Name;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;
            }
        }

        /// <summary>
        /// Determines, if the drive name is logical.
        /// </summary>
        /// <param name="path">A string containing drive name</param>
        /// <returns>True if it is a logical drive. Otherwise false</returns>
        public static bool IsLogicalDrive(string path)
        {
            try
            {
                // Drive names come back in the form "C:\", and Equals is exact and case-sensitive,
                // so "C:" or "c:\" returns false.
                string[] drives = Directory.GetLogicalDrives();
                foreach (string driveName in drives)
                {
                    if (driveName.Equals(path))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }

        /// <summary>
        /// Determines if user can acces directory.
        /// </summary>
        /// <param name="dirPath">A string containing directory path</param>
        /// <returns>True if user can access destination directory. Otherwise false</returns>
        public static bool IsBrowsable(string dirPath)
        {
            try
            {
                // Only the last backslash-separated segment is examined, and a path with no dot in
                // that segment is treated as browsable.
                string[] dirPathArr = dirPath.Split('\\');
                if (dirPathArr[dirPathArr.Length - 1].Contains("."))
                {
                    // Takes the text after the last dot of the segment. For example,
                    // "C:\Clips\show.GVS" gives "GVS", so the switch sees ".GVS" and returns
                    // false.
                    string extension = dirPathArr[dirPathArr.Length - 1].Split('.')[dirPathArr[dirPathArr.Length - 1].Split('.').Length - 1];
                    switch (("." + extension).ToUpper())
                    {
                        case ".GVS":
                        case ".GVU":
                        case ".GVM":
                        case ".GVZ":
                        case ".GVQ":
                        case ".GVW":
                        case ".GVE":
                        case ".GVN":
                        case ".GVJ":
                        case ".GVC":
                        case ".GVP":
                        case ".GVG":
                        case ".GVY":
                        case ".GVR":
                        case ".DALNONEX":
                        case "":
                            return false;
                        default:
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A null dirPath fails at Split, is logged here, and then falls through to return
                // true.
                LogManager.LogException(ex);
            }
            return true;
        }

        /// <summary>
        /// Uses the same last-segment extension test as IsBrowsable but with a longer list. ".GVL",
        /// ".GVV" and ".CMF" are accepted outright. The GV media extensions plus ".AVI", ".MXF",
        /// ".GXF", ".WAV" and ".MPG" are rejected. Every other extension, a segment without a dot,
        /// and a null or empty path all count as browsable.
        /// </summary>
        public static bool IsGVBrowsableFolderExtension(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                string[] dirPathByFolderSlashDelimiterArr = path.Split('\\');
                if (dirPathByFolderSlashDelimiterArr[dirPathByFolderSlashDelimiterArr.Length - 1].Contains("."))
                {
                    string extension = dirPathByFolderSlashDelimiterArr[dirPathByFolderSlashDelimiterArr.Length - 1]
                                                                        .Split('.')[dirPathByFolderSlashDelimiterArr[dirPathByFolderSlashDelimiterArr.Length - 1].Split('.').Length - 1];

                    switch (("." + extension).ToUpper())
                    {
                        case ".GVL":
                        case ".GVV":
                        case ".CMF":
                            return true;
                        case ".GVS":
                        case ".GVU":
                        case ".GVM":
                        case ".GVZ":
                        case ".GVQ":
                        case ".GVW":
                        case ".GVE":
                        case ".GVN":
                        case ".GVJ":
                        case ".GVC":
                        case ".GVP":
                        case ".GVG":
                        case ".GVY":
                        case ".GVR":
                        case ".DALNONEX":
                        case "":
                        case ".AVI":
                        case ".MXF":
                        case ".GXF":
                        case ".WAV":
                        case ".MPG":
                            return false;
                        default:
                            return true;
                    }
                }
            }

            return true;
        }

        public static bool IsDirectoryPath(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    // FTP locations cannot be checked with Directory.Exists, so only their
                    // extension decides; local paths must pass both the existence test and the
                    // extension test.
                    if (path.Contains(@"ftp://"))
                    {
                        return IsGVBrowsableFolderExtension(path);
                    }
                    else if (IsLocalDirectoryPath(path) && IsGVBrowsableFolderExtension(path))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true only for a non-empty path that exists as a directory and has the Directory
        /// attribute set. Files, missing paths and failures, which are logged, give false.
        /// </summary>
        public static bool IsLocalDirectoryPath(string localPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(localPath))
                {
                    if (Directory.Exists(localPath))
                    {
                        FileAttributes attr = File.GetAttributes(localPath);

                        if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return false;
        }
    }
}
