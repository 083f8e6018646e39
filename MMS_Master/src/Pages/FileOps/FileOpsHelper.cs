/*
 * Stateless helpers for the file operation pages. They clean file names, reset a temp folder,
 * split paths into parent, name and extension, sort extensions into groups, map file types to
 * extensions, sum folder sizes, build FileOpsInfoStatus records and log the frame's state. Most
 * instance methods catch any exception, log it through LogManager and return a neutral value ("",
 * false or 0), so callers get an empty result instead of an exception. The path helpers choose the
 * separator by content: a path containing ":\" is split on backslashes, and anything else, such as
 * an FTP path, on forward slashes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using SharedEnums;
using MMS_Master.CustomControls;
using MMS_Master.Utility;
using CsLib;
using LogNut;

namespace MMS_Master.Pages.FileOps
{
    public class FileOpsHelper
    {
        #region Constructors and Destructors

        public FileOpsHelper()
        {
        }

        #endregion //Constructors and Destructors

        /// <summary>
        /// Deletes every character found in the illegal set. When allowSpaces is false, the space
        /// is added to that set. For example, "a.b c" with allowSpaces false gives "abc", and with
        /// it true gives "ab c". An empty name returns "", and a null name throws inside the try,
        /// which also returns "".
        /// </summary>
        public string RemoveIllegalCharacters(string oldName, bool allowSpaces)
        {
            try
            {
                string illegalString;                                                                                  
                string charHolder = oldName;
                if (allowSpaces)
                {
                    illegalString = ";:\"\"<>*+=|?,\\/.";
                }
                else
                {
                    illegalString = ";:\"\"<>*+=|?, \\/.";
                }
                int j = oldName.Length;
                if (j == 0)
                {
                    return "";
                }
                for (int i = 0; i < j; i++)
                {
                    char checkChar = oldName[i];
                    charHolder = checkChar.ToString();
                    if (illegalString.Contains(charHolder))                                          //if the name earlier contained illegal chars, it will check to make sure the new name doesn't.
                    {
                        // Removing a character shifts the rest left, so the next character now
                        // sits at index i.
                        oldName = oldName.Remove(i, 1);
                        j -= 1;   // subtract 1 every time a char is removed. necessary to stop an indexOutOfRangeException being thrown.
                        i -= 1;   //stand in a spot at least until you remove a char.
                    }
                }
                return oldName;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return "";
            }
        }

        /// <summary>
        /// FYI: sometimes there's a problem when HD already has a MMSTemp, no matter empty or NOT...
        /// it could cause the exception as well when suppose to create one to MMSTemp but actually now has a MMSTemp already. This is just a reminder just in case.
        /// </summary>
        /// <param name="tempPath"></param>        
        public void InitializeMMSTempFolder(string tempPath)
        {
            // Any existing folder is deleted with its contents first, so the temp folder always
            // starts empty. Unlike the other instance methods there is no try here, so a failing
            // delete or create reaches the caller.
            if (Directory.Exists(tempPath))
            {
                FileFolderSystemHelper.DeleteDirectory(tempPath);
            }

            Directory.CreateDirectory(tempPath);
        }

        /// <summary>
        /// A null collection throws inside the try and gives false, the same as an empty one.
        /// </summary>
        public bool IsFileOrFolderSelected(ObservableCollection<string> srcPaths)
        {
            try
            {
                if (srcPaths.Count > 0)
                {
                    return true;

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }

        public E_FileBrowserTab GetFileBrowserTabFromPath(string path)
        {
            if (path.Contains(@"ftp://"))
                return E_FileBrowserTab.SystemStorageTab;
            else
                return E_FileBrowserTab.RemoteStorageTab;
        }

        /// <summary>
        /// The extension is the text after the last dot, with the dot put back and the case kept.
        /// For example, "clip.v2.gvl" gives ".gvl". A name with no dot, the NameOnly type or an
        /// unhandled type all give "". For FullPath, the name is first cut out of the path.
        /// </summary>
        public string GetExtFromFilePathStr(string fileName, E_FileStringType fileStrType)
        {
            try
            {
                switch (fileStrType)
                {
                    case E_FileStringType.NameExt:
                        string[] nameSplitted = fileName.Split('.');
                        if (nameSplitted.Length > 1)
                            return "." + nameSplitted[nameSplitted.Length - 1];
                        break;
                    case E_FileStringType.FullPath:
                        string nameOnly = GetNameExtFromFullPath(fileName);
                        string[] pathSplitted = nameOnly.Split('.');
                        if (pathSplitted.Length > 1)
                            return "." + pathSplitted[pathSplitted.Length - 1];
                        break;
                    case E_FileStringType.NameOnly:
                        return "";
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return "";
        }

        /// <summary>
        /// The name is the text before the first dot, so "clip.v2.gvl" gives "clip" rather than
        /// "clip.v2". A NameOnly input is returned as it is.
        /// </summary>
        public string GetNameOnlyFromFilePathStr(string fileName, E_FileStringType fileStrType)
        {
            try
            {
                switch (fileStrType)
                {
                    case E_FileStringType.NameExt:
                        string[] nameSplitted = fileName.Split('.');
                        return nameSplitted[0];
                    case E_FileStringType.FullPath:
                        string nameOnly = GetNameExtFromFullPath(fileName);
                        string[] pathSplitted = nameOnly.Split('.');
                        return pathSplitted[0];
                    case E_FileStringType.NameOnly:
                        return fileName;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return "";
        }

        /// <summary>
        /// Returns the last path segment. For example, "C:\a\b.gvl" gives "b.gvl". A string with no
        /// separator, such as "b.gvl", splits into one part and gives "" rather than itself.
        /// </summary>
        public string GetNameExtFromFullPath(string fullPath)
        {
            try
            {
                if (fullPath.Contains(@":\"))
                {
                    string[] pathSplitted = fullPath.Split('\\');
                    if (pathSplitted.Length > 1)
                    {
                        return pathSplitted[pathSplitted.Length - 1];
                    }
                }
                else
                {
                    string[] pathSplitted = fullPath.Split('/');
                    if (pathSplitted.Length > 1)
                    {
                        return pathSplitted[pathSplitted.Length - 1];
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return "";
        }

        /// <summary>
        /// Matching ignores case through ToUpper. A null extension throws inside the try and gives
        /// false.
        /// </summary>
        public bool IsARegisterFile(string ext)
        {
            try
            {
                switch (ext.ToUpper())
                {
                    case ".GVY":
                    case ".PMEM":
                    case ".GVR":
                    case ".GVB":
                    case ".DALNONEX":
                    case ".GVG":
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Walks the tree with an explicit stack instead of recursion and adds the length of every
        /// file in every subfolder. Any failure, such as a missing or unreadable folder, discards
        /// the partial total and returns 0.
        /// </summary>
        public Int64 GetDirectorySize(string path)
        {
            try
            {
                Int64 totalSize = 0;
                Stack<string> pendingDirs = new Stack<string>(20);
                pendingDirs.Push(path);

                while (pendingDirs.Count > 0)
                {
                    string currentDir = pendingDirs.Pop();
                    string[] subDirs = Directory.GetDirectories(currentDir);
                    string[] files = Directory.GetFiles(currentDir);

                    foreach (string subDir in subDirs)
                    {
                        pendingDirs.Push(subDir);
                    }

                    foreach (string file in files)
                    {
                        FileInfo info = new FileInfo(file);
                        totalSize += info.Length;
                    }
                }

                return totalSize;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return 0;
        }

        public bool IsABundle(string ext)
        {
            try
            {
                switch (ext.ToUpper())
                {
                    case ".GVJ":
                    case ".GVN":
                    case ".GVZ":
                    case ".GVW":
                    case ".GVV":
                    case ".GVC":
                    case ".GVE":
                    case ".GVS":
                    case ".GVU":
                    case ".IPE":
                        return true;
                    default:
                        return false;
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex); return false;
            }
        }

        public bool IsAFileOpFile(string ext)
        {
            try
            {
                switch (ext.ToUpper())
                {
                    case ".GVM":
                    case ".GVL":
                    case ".GVT":
                    case ".GVP":
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Cuts the string at the last separator. For example, "C:\a\b.gvl" gives "C:\a" and
        /// "/dir/file.gvl" gives "/dir". With no separator, LastIndexOf gives -1, Remove throws,
        /// and the result is "".
        /// </summary>
        public string GetParentPathFromFullPath(string fullPath)
        {

            try
            {
                if (fullPath.Contains(@":\"))
                    return fullPath.Remove(fullPath.LastIndexOf('\\'));
                else
                    return fullPath.Remove(fullPath.LastIndexOf('/'));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return "";
            }
        }

        /// <summary>
        /// "//" selects '/', otherwise a backslash selects '\', and with neither it defaults to
        /// '/'. Unlike GetNameExtFromFullPath, a string with no separator comes back whole; for
        /// example, "b.gvl" gives "b.gvl".
        /// </summary>
        public string GetCurrentCheckedFileNameWithExt(string filePath)
        {

            try
            {
                var currentPath = filePath;
                char separator = '/';
                if (currentPath.Contains(@"//"))
                    separator = '/';
                else if (currentPath.Contains(@"\"))
                    separator = '\\';

                string[] curPathSplitted = currentPath.Split(separator);
                return curPathSplitted[curPathSplitted.Length - 1];
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return "";
            }
        }
        
        /// <summary>
        /// Accepts every extension of IsARegisterFile, IsABundle and IsAFileOpFile, plus .GVQ and
        /// .XLSX.
        /// </summary>
        public bool IsValidBundleFileExt(string ext)
        {
            try
            {
                switch (ext.ToUpper())
                {
                    case ".GVS":
                    case ".GVU":
                    case ".GVM":
                    case ".GVL":
                    case ".GVT":
                    case ".GVJ":
                    case ".GVC":
                    case ".GVZ":
                    case ".GVQ":
                    case ".GVW":
                    case ".GVE":
                    case ".GVN":
                    case ".GVP":
                    case ".GVG":
                    case ".GVY":
                    case ".GVB":
                    case ".DALNONEX":
                    case ".GVR":
                    case ".PMEM":
                    case ".GVV":
                    case ".IPE":
                    case ".XLSX":
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns upper-case extensions with a leading dot, and each of them passes
        /// IsValidBundleFileExt. Types with no mapping give string.Empty.
        /// </summary>
        public static string GetExtFromFileTypes(eFileTypes fileTypes)
        {
            switch (fileTypes)
            {
                case eFileTypes.PMemFile: return ".PMEM";
                case eFileTypes.GVRegFile: return ".GVR";
                case eFileTypes.GenlockFile: return ".GVG";
                case eFileTypes.KeyerFile: return ".GVB";
                case eFileTypes.GVRegFrameSaveLargeFile: return ".DALNONEX";
                case eFileTypes.AllRSContent: return ".GVY";
                case eFileTypes.KeyFile: return ".GVL";
                case eFileTypes.ProgPreset: return ".GVT";
                case eFileTypes.MigrationFile: return ".GVJ";
                case eFileTypes.IPEBundle: return ".GVZ";
                case eFileTypes.PressetMerge: return ".GVM";
                case eFileTypes.GVBundle: return ".GVN";
                default:
                    break;
            }

            return string.Empty;
        }
        #region CreateFileOpsInfoStatus()
        /// <summary>
        /// Used for info display on the display monitor
        /// </summary>
        /// <param name="fileType"></param>
        /// <param name="operation"></param>
        /// <param name="status"></param>
        /// <param name="fileName"></param>
        /// <param name="remark"></param>
        /// <param name="regRange"></param>
        /// <returns></returns>
        public static FileOpsInfoStatus CreateFileOpsInfoStatus(eFileTypes fileType, E_FileOpsOperation operation, E_FileOpsStatus status, string fileName, string remark, C_Reg regRange)
        {
            // For the six register-style types the display name comes from GetDisplayRegFileName
            // with regRange, and fileName is ignored. An empty remark then falls back to that
            // display name, while a null remark is kept as null. All other types take fileName and
            // remark as given.
            FileOpsInfoStatus status2 = new FileOpsInfoStatus();
            status2.FileTypes = fileType;
            status2.Operation = operation;
            status2.Status = status;
            if ((((status2.FileTypes == eFileTypes.KeyerFile) ||
                  (status2.FileTypes == eFileTypes.GVRegFrameSaveLargeFile)) ||
                 ((status2.FileTypes == eFileTypes.GVRegFile) ||
                  (status2.FileTypes == eFileTypes.PMemFile)) ||
                  (status2.FileTypes == eFileTypes.AllRSContent)) ||
                 (status2.FileTypes == eFileTypes.GenlockFile))
            {
                status2.FileName = FileOpsInfoStatus.GetDisplayRegFileName(fileType, regRange);
                if (remark != string.Empty)
                {
                    status2.Remark = remark;
                }
                else
                {
                    status2.Remark = status2.FileName;
                }
            }
            else
            {
                status2.FileName = fileName;
                status2.Remark = remark;
            }
            return status2;
        }
        #endregion CreateFileOpsInfoStatus()

        /// <summary>
        /// Log all the status in Frame before the file copy is successful
        /// </summary>
        public static void LogFrameIsNotFullyOperationalStatus()
        {
            StringBuilder showStatus = new StringBuilder();
            try
            {
                // Each of the three frame properties is added only when it is non-null. If none
                // are present, a fixed placeholder line is logged instead, so the log never
                // receives an empty message.
                if (SystemResources.Frame.SystemFileOpsMgr_Global.SwitcherFullyOperational.Property != null)
                {
                    showStatus.Append(string.Format("Switcher Fully Operational : {0} ", Convert.ToString(Convert.ToString(SystemResources.Frame.SystemFileOpsMgr_Global.SwitcherFullyOperational.Property)))).AppendLine();
                }

                if (SystemResources.Frame.SystemFileOpsMgr_Global.FrameCDriveFreeSpace.Property != null)
                {
                    // The raw value is divided by 1024 twice to give megabytes. For example,
                    // 104857600 gives 100.
                    uint freeSpaceInMb = Convert.ToUInt32(SystemResources.Frame.SystemFileOpsMgr_Global.FrameCDriveFreeSpace.Property) / 1024 / 1024;
                    showStatus.Append(string.Format("Free Space : {0} {1} ", Convert.ToString(freeSpaceInMb), "(Mb)")).AppendLine();
                }

                if (SystemResources.Frame.SystemFileOpsMgr_Global.DiskOperationMemoryStatus.Property != null)
                {
                    // The raw value is converted to MemoryCheckResult, so the log shows the enum
                    // member name instead of a number.
                    showStatus.Append(string.Format("Disk Op Memory Status : {0}", Convert.ToString((MemoryCheckResult)Enum.ToObject(typeof(MemoryCheckResult), SystemResources.Frame.SystemFileOpsMgr_Global.DiskOperationMemoryStatus.Property)))).AppendLine();
                }

                if (showStatus.Length == 0)
                {
                    showStatus.Append("Frame is not fully operational status is empty").AppendLine();
                }

                // Must use this format log error, so the log can be shown on the smoke test. Or we need to update the smoke test code
                LogManager.LogError(showStatus.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                showStatus = null;
            }
        }

        /// <summary>
        /// Log inputted status & Frame status in C:/MMSTemp log at the exception
        /// </summary>
        /// <param name="input"></param>
        public static void LogFrameState(StringBuilder input)
        {
            try
            {
                // A null input is skipped, but the frame status is still logged after it.
                if (input != null)
                {
                    LogManager.Log(input.ToString());
                }

                LogFrameIsNotFullyOperationalStatus();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
