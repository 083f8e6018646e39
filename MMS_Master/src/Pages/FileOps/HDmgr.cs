using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using MMS_Master.Utility;
using MMS_Master.Localization;
using LogNut;

namespace MMS_Master.Pages.FileOps
{ 
    #region Event stuff
    /// <summary>
    /// Passed by value to each handler. TargetPath is string.Empty for operations that take a
    /// single path.
    /// </summary>
    public struct HDEventArgs
    {
        public HDOperation Operation;
        public HDStatus Status;
        public string SourcePath;
        public string TargetPath;

        public HDEventArgs(HDOperation operation, HDStatus status, string sourcePath, string targetPath)
        {
            this.Operation = operation;
            this.Status = status;
            this.SourcePath = sourcePath;
            this.TargetPath = targetPath;
        }
    }

    #endregion

    public class HDMgr
    {
        #region event stuff
        public delegate void HDEventHandler(HDEventArgs args);
        public event HDEventHandler HDEvent;

        /// <summary>
        /// Handlers run synchronously on the calling thread before the operation continues, so an
        /// exception thrown by a handler ends the operation. With no subscribers nothing happens.
        /// </summary>
        void FireHDEvent(HDOperation operation, HDStatus status, string sourcePath, string targetPath)
        {
            if (HDEvent != null)
            {
                HDEventArgs e = new HDEventArgs(
                    operation,
                    status,
                    sourcePath,
                    targetPath
                    );

                HDEvent(e);
            }
        }

        void FireHDEvent(HDOperation operation, HDStatus status, string sourcePath)
        {
            FireHDEvent(operation, status, sourcePath, string.Empty);
        }
        #endregion

        /// <summary>
        /// Set by the caller to stop a folder copy. Each copy method resets it to false at its
        /// start.
        /// </summary>
        bool isOpCancelled;
        public bool IsOpCancelled
        {
            get { return isOpCancelled; }
            set { isOpCancelled = value; }
        }
       

        HDClient hdClient;

        public HDMgr()
        {
            hdClient = new HDClient();
        }

        /// <summary>
        /// ext includes the leading dot, as FileInfo.Extension returns it, and is compared
        /// case-insensitively. Files with these extensions keep their names during a bundle rename.
        /// A null ext ends up in the catch and gives false.
        /// </summary>
        bool IsARegisterFile(string ext)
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
        /// Create a new folder by give name
        /// </summary>
        /// <param name="folderName">Sample format: C:\FTP\New Bundle</param>
        /// <returns></returns>
        void CreateFolder(string folderName)
        {
            FireHDEvent(HDOperation.CreateFolder, HDStatus.Progress, folderName);
            hdClient.CreateFolder(folderName);
            FireHDEvent(HDOperation.CreateFolder, HDStatus.Completed, folderName);
        }

        /// <summary>
        /// Delete a given file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public void DeleteFile(string fileName)
        {
            FireHDEvent(HDOperation.DeleteFile, HDStatus.Progress, fileName);
            hdClient.DeleteFile(fileName);
            FireHDEvent(HDOperation.DeleteFile, HDStatus.Completed, fileName);
        }
        /// <summary>
        /// Delete a given folder
        /// </summary>
        /// <param name="folderName"></param>
        /// <returns></returns>
        public void DeleteFolder(string folderName)
        {
            FireHDEvent(HDOperation.DeleteFolder, HDStatus.Progress, folderName);
            hdClient.DeleteFolder(folderName);
            FireHDEvent(HDOperation.DeleteFolder, HDStatus.Completed, folderName);
        }
        /// <summary>
        /// Rename a file 
        /// </summary>
        /// <param name="oldFilePath">File to be renamed.</param>
        /// <param name="newFileName">New file name.</param>
        /// <returns></returns>
        public void RenameFile(string oldFilePath, string newFileName)
        {
            FireHDEvent(HDOperation.RenameFile, HDStatus.Progress, oldFilePath, newFileName);
            FileFolderSystemHelper.RenameFile(oldFilePath, newFileName);
            FireHDEvent(HDOperation.RenameFile, HDStatus.Completed, oldFilePath, newFileName);
        }
        /// <summary>
        /// Rename a folder
        /// </summary>
        /// <param name="oldFolderPath">Folder path to be renamed.</param>
        /// <param name="newFolderName">New folder path.</param>
        /// <returns></returns>
        public void RenameFolder(string oldFolderPath, string newFolderName)
        {
            FireHDEvent(HDOperation.RenameFolder, HDStatus.Progress, oldFolderPath, newFolderName);
            FileFolderSystemHelper.RenameFile(oldFolderPath, newFolderName);
            FireHDEvent(HDOperation.RenameFolder, HDStatus.Completed, oldFolderPath, newFolderName);
        }
        /// <summary>
        /// Copy folder from HD to HD or HD to USB
        /// </summary>
        /// <param name="folderName">Folder name (source path)</param>
        /// <param name="destPath">Destination path</param>
        /// <returns></returns>        
        public void HDCopyFolderToHD(string folderName, string destPath)
        {
            try
            {
                // A cancel request set before this call is cleared here; only one set during the
                // copy stops it. Cancellation is checked before each folder and each file, so a
                // file already being copied finishes.
                isOpCancelled = false;
                //Get the basepath
                //For example: if the folder path is
                //C:\FTP\Device\Bundle\NEW BUNDLE.P2 and the destination path is G:\
                //We get the base path = C:\FTP\Device\Bundle\
                Stack<string> myStack = new Stack<string>(20);
                myStack.Push(folderName);
                // folderName must contain a backslash, or Remove throws. Remove also drops that
                // last backslash, so C:\FTP\Device\Bundle\NEW BUNDLE.P2 gives basePath
                // C:\FTP\Device\Bundle. With a trailing backslash, basePath is the folder itself
                // and its contents land directly in destPath.
                int indexLastSlash = folderName.LastIndexOf('\\');
                string basePath = folderName.Remove(indexLastSlash);
                string targetPath = destPath;
                if (targetPath.EndsWith(@"\")) targetPath += @"\";

                //Loop through all files in the FTP Bundle 
                while (myStack.Count > 0)
                {
                    // Cancelling returns with no event or error and leaves in place the folders
                    // and files copied so far.
                    if (isOpCancelled) return;
                    // Replace is case-sensitive and swaps every occurrence of basePath for the
                    // target. With destPath G:\Out, C:\FTP\Device\Bundle\NEW BUNDLE.P2\CLIP maps
                    // to G:\Out\NEW BUNDLE.P2\CLIP.
                    string folder = myStack.Pop();
                    //Replace the basepath of the path by the target path which is obtained from HD  browser window.
                    //This will ultimately give you the complete target path                                        
                    string destName = folder.Replace(basePath, targetPath);                    
                    //Loop thru all directories in the bundle                    
                    string[] directories = Directory.GetDirectories(folder);                    
                    // Both listings are taken before CreateFolder, so a destination created inside
                    // the source folder is not in this pass's list.
                    string[] files = Directory.GetFiles(folder);
                    CreateFolder(destName);  // create the folder on the hard drive.
                    foreach (string file in files)
                    {
                        if (isOpCancelled) return;
                        HDCopyFileToHD(file, destName); // just copy the file to the destination folder.                   
                    }
                    foreach (string subDir in directories)
                    {
                        // Subfolders go on a stack, so the tree is copied depth first, starting
                        // with the last listed subfolder.
                        myStack.Push(subDir);
                    }
                }
            }          
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same copy as above, wrapped in CopyFolder Progress and Completed events. Completed fires
        /// only when the whole tree is copied; on cancel or failure only Progress has fired.
        /// </summary>
        public void HDCopyFolderToHD(
            string folderName,
            string destPath,
            bool turnOnWinMsg, bool dontCopyFullPath = false)
        {
            try
            {
                FireHDEvent(HDOperation.CopyFolder, HDStatus.Progress, folderName, destPath);

                isOpCancelled = false;

                //Get the basepath
                //For example: if the folder path is
                //C:\FTP\Device\Bundle\NEW BUNDLE.P2 and the destination path is G:\
                //We get the base path = C:\FTP\Device\Bundle\
                Stack<string> myStack = new Stack<string>(20);

                myStack.Push(folderName);

                int indexLastSlash = folderName.LastIndexOf('\\');
                string basePath = folderName.Remove(indexLastSlash);

                string targetPath = destPath;
                if (targetPath.EndsWith(@"\")) targetPath += @"\";


                //Loop through all files in the FTP Bundle 
                while (myStack.Count > 0)
                {
                    if (isOpCancelled)
                    {
                        return;
                    }

                    string folder = myStack.Pop();

                    //Replace the basepath of the path by the target path which is obtained from HD browser window.
                    //This will ultimately give you the complete target path
                    string destName;
                    // With dontCopyFullPath, every folder's files go straight into destPath. The
                    // subfolder structure is dropped and files with the same name overwrite each
                    // other.
                    if (dontCopyFullPath) destName = destPath;
                    else destName = folder.Replace(basePath, targetPath);

                    //Loop thru all directories in the bundle
                    string[] directories = Directory.GetDirectories(folder);

                    string[] files = Directory.GetFiles(folder);

                    CreateFolder(destName);  // create the folder on the hard drive.

                    foreach (string file in files)
                    {
                        if (isOpCancelled)
                        {
                            return;

                        }

                        HDCopyFileToHD(file, destName); // just copy the file to the destination folder.
                    }

                    foreach (string subDir in directories)
                    {
                        myStack.Push(subDir);
                    }

                }

                FireHDEvent(HDOperation.CopyFolder, HDStatus.Completed, folderName, destPath);
                
            }
            catch (Exception ex)
            {
                // The status line shows the localized ErrorCopying text followed by "path:
                // message", and the exception is then rethrown to the caller.
                object[] args = { folderName, ex.Message };
                MMS_Window_Model.GetInstance().StaticMessage = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ErrorCopying").InnerText + "{0}: {1}", args);
                LogManager.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same copy without events. It returns false on cancel or any error instead of throwing,
        /// and shows each file name as it is copied.
        /// </summary>
        public bool HDCopyFolderToHDWithStatusResult(
         string folderName,
         string destPath,
         bool turnOnWinMsg)
        {
            try
            {
                isOpCancelled = false;

                //Get the basepath
                //For example: if the folder path is
                //C:\FTP\Device\Bundle\NEW BUNDLE.P2 and the destination path is G:\
                //We get the base path = C:\FTP\Device\Bundle\
                Stack<string> myStack = new Stack<string>(20);

                myStack.Push(folderName);

                int indexLastSlash = folderName.LastIndexOf('\\');
                string basePath = folderName.Remove(indexLastSlash);

                string targetPath = destPath;
                if (targetPath.EndsWith(@"\")) targetPath += @"\";


                //Loop through all files in the FTP Bundle 
                while (myStack.Count > 0)
                {
                    if (isOpCancelled)
                    {
                        return false;
                    }

                    string folder = myStack.Pop();

                    //Replace the basepath of the path by the target path which is obtained from HD browser window.
                    //This will ultimately give you the complete target path
                    string destName = folder.Replace(basePath, targetPath);

                    // A source folder that disappeared after its parent was listed is skipped
                    // without error.
                    if (Directory.Exists(folder))
                    {
                        //Loop thru all directories in the bundle
                        string[] directories = Directory.GetDirectories(folder);

                        string[] files = Directory.GetFiles(folder);

                        CreateFolder(destName);  // create the folder on the hard drive.

                        foreach (string file in files)
                        {
                            if (isOpCancelled)
                            {
                                return false;
                            }
                            FileInfo theFileInfo = new FileInfo(file);
                            string msg = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText + " {0}...", theFileInfo.Name);
                            MMS_Window_Model.GetInstance().Message = msg;
                            HDCopyFileToHD(file, destName); // just copy the file to the destination folder.
                        }

                        foreach (string subDir in directories)
                        {
                            myStack.Push(subDir);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                object[] args = { folderName, ex.Message };
                MMS_Window_Model.GetInstance().StaticMessage = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ErrorCopying").InnerText + "{0}: {1}", args);
                LogManager.LogException(ex);
                // Errors reach the user only through StaticMessage and the log.
                return false;

            }
        }

        /// <summary>
        /// Copy a file from panel FTP to HD
        /// </summary>
        /// <param name="fileName">The source file path to be copied from</param>
        /// <param name="destPath">The target path to be copied to</param>
        public void HDCopyFileToHD(string fileName, string destPath)
        {
            try
            {
                // destPath is a folder; the file keeps its own name inside it.
                hdClient.HDCopyFileToHD(fileName, destPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same copy wrapped in CopyFile events, with a localized status message on failure before
        /// rethrowing.
        /// </summary>
        public void HDCopyFileToHD(
            string fileName,
            string destPath,
            bool turnOnWinMsg)
        {
            try
            {
                FireHDEvent(HDOperation.CopyFile, HDStatus.Progress, fileName, destPath);

                hdClient.HDCopyFileToHD(fileName, destPath);

                FireHDEvent(HDOperation.CopyFile, HDStatus.Completed, fileName, destPath);
                

            }
            catch (Exception ex)
            {

                object[] args = { fileName, ex.Message };
                MMS_Window_Model.GetInstance().StaticMessage = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ErrorCopying").InnerText + "{0}: {1}", args);
                LogManager.LogException(ex);
                throw ex;
            }
        }


        /// <summary>
        /// Do a complete rename CP2 bundle file name
        /// </summary>
        /// <param name="oldBundblePath">e.g: C:\FTP\Files\CP2Bundle.P2</param>
        /// <param name="newBundlePath">e.g: C:\FTP\Files\NewName.P2</param>
        /// <returns></returns>
        public void HDRenameBundle(string oldBundblePath, string newBundlePath)
        {
            // Renames the bundle folder first, then walks the renamed tree. Every file and
            // subfolder whose name contains the old bundle name is renamed and keeps its
            // extension. Register files (see IsARegisterFile) keep their names. If a step throws,
            // the renames already made stay in place and the exception is rethrown.
            try
            {
                // Ordinal, case-sensitive comparison. Equal paths do nothing and fire no events.
                if (oldBundblePath != newBundlePath)
                {
                    FireHDEvent(HDOperation.RenameBundle, HDStatus.Progress, oldBundblePath, newBundlePath);

                    Stack<string> myStack = new Stack<string>(20);

                    DirectoryInfo di = new DirectoryInfo(oldBundblePath);

                    string oldBundleName = di.Name;
                    // Only the last extension is stripped: CP2Bundle.P2 gives CP2Bundle and A.B.P2
                    // gives A.B. A name with no dot is used whole.
                    if (oldBundleName.Contains(".")) 
                    {
                        int lastIndex = oldBundleName.LastIndexOf('.');
                        oldBundleName = oldBundleName.Remove(lastIndex);
                    }

                    // MoveTo updates di to the new location, so di.Name below is the new folder
                    // name.
                    di.MoveTo(newBundlePath);
                    string newBundleName = di.Name;
                    if (newBundleName.Contains("."))
                    {
                        int lastIndex = newBundleName.LastIndexOf('.');
                        newBundleName = newBundleName.Remove(lastIndex);
                    }

                    // The walk starts from the new path because the bundle folder has already
                    // moved.
                    myStack.Push(newBundlePath);

                    while (myStack.Count > 0)
                    {
                        string currentDir = myStack.Pop();
                        DirectoryInfo currentDI = new DirectoryInfo(currentDir);
                        DirectoryInfo[] subDI = currentDI.GetDirectories();
                        FileInfo[] fileInfos = currentDI.GetFiles();

                        foreach (FileInfo fi in fileInfos)
                        {
                            // Contains is case-sensitive. The whole name is replaced, not only the
                            // matching part: with old name CP2Bundle and new name NewName,
                            // CP2Bundle_01.MXF becomes NewName.MXF.
                            if (fi.Name.Contains(oldBundleName))
                            {
                                if (!IsARegisterFile(fi.Extension))
                                {
                                    string newFilePath = fi.DirectoryName + "\\" + newBundleName + fi.Extension;
                                    fi.MoveTo(newFilePath);

                                }
                            }
                        }

                        foreach (DirectoryInfo diTmp in subDI)
                        {
                            if (diTmp.Name.Contains(oldBundleName))
                            {
                                // DirectoryInfo.Extension is the text from the folder name's last
                                // dot, so CP2Bundle.BIN becomes NewName.BIN. The new path is
                                // pushed so its contents are visited at their new location.
                                string path = diTmp.Parent.FullName + "\\" + newBundleName + diTmp.Extension;
                                diTmp.MoveTo(path);
                                myStack.Push(path);
                            }
                            else
                            {
                                myStack.Push(diTmp.FullName);
                            }
                        }
                    }

                    FireHDEvent(HDOperation.RenameBundle, HDStatus.Completed, oldBundblePath, newBundlePath);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Size in bytes. Throws when the file does not exist.
        /// </summary>
        public long GetFileSize(string path)
        {
            long size = 0;
            FileInfo fi = new FileInfo(path);
            size += fi.Length;

            return size;
        }

        /// <summary>
        /// Total bytes of all files in path and every nested folder. Folders themselves add
        /// nothing, and an empty tree gives 0.
        /// </summary>
        public long GetDirectorySize(string path)
        {
            long size = 0;
            Stack<string> stack = new Stack<string>(20);
            stack.Push(path);

            while (stack.Count > 0)
            {
                string curLocation = stack.Pop();
                string[] directories = Directory.GetDirectories(curLocation);
                string[] files = Directory.GetFiles(curLocation);

                foreach (string diPath in directories)
                {
                    stack.Push(diPath);
                }

                foreach (string filePath in files)
                {
                    FileInfo fi = new FileInfo(filePath);
                    size += fi.Length;
                }
            }

            return size;
        }
    }

}
