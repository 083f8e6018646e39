using System; 
using System.Collections.Generic;
using System.Linq;
using System.IO;
using MMS_Master.Utility;
using MMS_Master.Localization;
using LogNut;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Hard drive operation API
    /// </summary>
    public class HDClient
    {
        #region Constructor
        public HDClient()
        {

        }
        #endregion

        #region Commands
        /// <summary>
        /// Create a new folder by given name
        /// </summary>
        /// <param name="folderName">The sample format: C:\FTP\New Bundle</param>
        public void CreateFolder(string folderName)
        {
            // CreateDirectory also creates any missing parent folders, and does nothing when the
            // folder already exists.
            Directory.CreateDirectory(folderName);            
        }
        /// <summary>
        /// Delete a file by given path
        /// </summary>
        /// <param name="fileName">The file path.</param>
        public void DeleteFile(string fileName)
        {
            FileFolderSystemHelper.DeleteFile(fileName);            
        }
        /// <summary>
        /// Delete a folder by given path
        /// </summary>
        /// <param name="folderName">The folder path.</param>
        public void DeleteFolder(string folderName)
        {
            FileFolderSystemHelper.DeleteDirectory(folderName);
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
                FileInfo theFileInfo = new FileInfo(fileName);
               
                // destPath is the target folder and the source file name is appended to it. For
                // example, C:\FTP\A\clip.mxf copied to G:\Out becomes G:\Out\clip.mxf.
                destPath = destPath + "\\" + theFileInfo.Name;
                // Overwrite is on, so a file of the same name already in the target folder is
                // replaced.
                theFileInfo.CopyTo(destPath, true);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw ex;
            }
        }

        #endregion
    };
}
