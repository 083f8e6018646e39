using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using MMS_Master.CustomControls;

namespace MMS_Master.Utility
{
    /// <summary>
    /// The file and folder operations of the file pages in one place: those on folders, shares and
    /// drives are FolderSystemHelper's, the browsing ones FileSystemHelper's; the rest work on files
    /// and folders by path.
    /// </summary>
    public static class FileFolderSystemHelper
    {
        #region FolderSystemHelper and FileSystemHelper
        public static bool IsFolderSecuritySetWritable(string folderPath)
        {
            return FolderSystemHelper.IsFolderSecuritySetWritable(folderPath);
        }

        public static bool IsShareFolderWritable(string folderPath)
        {
            return FolderSystemHelper.IsShareFolderWritable(folderPath);
        }

        public static void CreateSharedFolderIfNo(string path)
        {
            FolderSystemHelper.CreateSharedFolderIfNo(path);
        }

        public static void CreateFolderRecursively(string path)
        {
            FolderSystemHelper.CreateFolderRecursively(path);
        }

        public static string GetRootName(string path)
        {
            return FolderSystemHelper.GetRootName(path);
        }

        public static bool IsRemovableDrive(string rootName)
        {
            return FolderSystemHelper.IsRemovableDrive(rootName);
        }

        public static bool IsNetworkDrive(string rootName)
        {
            return FolderSystemHelper.IsNetworkDrive(rootName);
        }

        public static IList<FileInfo> GetFileInfos(string path)
        {
            return FileSystemHelper.GetFileInfos(path);
        }

        public static bool IsBrowsable(string dirPath)
        {
            return FileSystemHelper.IsBrowsable(dirPath);
        }
        #endregion

        public static bool IsFileExist(string path)
        {
            return File.Exists(path);
        }

        public static bool IsDirectoryExist(string path)
        {
            return Directory.Exists(path);
        }

        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Deletes the file, read-only or not; a missing file is no error.
        /// </summary>
        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }

        /// <summary>
        /// Deletes the folder with all it holds; a missing folder is no error.
        /// </summary>
        public static void DeleteDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                CleanupDirectory(path);
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Empties the folder and keeps it.
        /// </summary>
        public static void CleanupDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            foreach (string folder in Directory.GetDirectories(path))
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Gives the file or folder at the path a new name in the same folder.
        /// </summary>
        public static void RenameFile(string path, string newName)
        {
            string newPath = Path.Combine(Path.GetDirectoryName(path.TrimEnd('\\', '/')), newName);
            if (Directory.Exists(path))
            {
                Directory.Move(path, newPath);
            }
            else
            {
                File.Move(path, newPath);
            }
        }

        /// <summary>
        /// The last part of the path: the name of the file or folder.
        /// </summary>
        public static string GetDirectoryOrFilename(string path)
        {
            return Path.GetFileName(path.TrimEnd('\\', '/'));
        }

        /// <summary>
        /// The size of the file in bytes.
        /// </summary>
        public static long getFileSize(string path)
        {
            return new FileInfo(path).Length;
        }

        /// <summary>
        /// The files of the folder (not its subfolders) with the extension, such as ".eif".
        /// </summary>
        public static FileInfo[] GetFileInfoByExtension(string path, string extension)
        {
            return new DirectoryInfo(path).GetFiles("*" + extension, SearchOption.TopDirectoryOnly);
        }

        public static int GetNumberOfFilesByExtension(string path, string extension)
        {
            return Directory.Exists(path) ? GetFileInfoByExtension(path, extension).Length : 0;
        }

        public static bool IsReadOnlyFile(string path)
        {
            return File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        }

        /// <summary>
        /// Whether any file below the folder is read-only.
        /// </summary>
        public static bool IsFolderConsistReadOnlyFile(string path)
        {
            if (!Directory.Exists(path))
            {
                return false;
            }
            foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
            {
                if (IsReadOnlyFile(file))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the drive ("E:\") is on a disk attached by USB, removable or fixed.
        /// </summary>
        public static bool IsRemovableFixedDrive(string rootName)
        {
            string deviceID = rootName.TrimEnd('\\');
            using (ManagementObjectSearcher disks = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE InterfaceType='USB'"))
            {
                foreach (ManagementObject disk in disks.Get())
                {
                    foreach (ManagementObject partition in disk.GetRelated("Win32_DiskPartition"))
                    {
                        foreach (ManagementObject logicalDisk in partition.GetRelated("Win32_LogicalDisk"))
                        {
                            if (string.Equals(Convert.ToString(logicalDisk["DeviceID"]), deviceID, StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
