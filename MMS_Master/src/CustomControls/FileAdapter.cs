/*
 * Wraps a file or a directory as a browser item: IsFolder tells the two apart by the wrapped type,
 * FullName gives the full path, and Name gives a shortened display name.
 */
using System.IO;
using System.Windows;
using LogNut;
using CsLib;
using MMS_Master.Pages.FileOps;

namespace MMS_Master.CustomControls
{
    public class FileAdapter : IBrowserItem
    {
        FileSystemInfo fileSystemInfo;

        public bool IsFolder
        {
            get { return fileSystemInfo is DirectoryInfo; }
        }

        public FileAdapter(FileSystemInfo file)
        {
            this.fileSystemInfo = file;
        }

        /// <summary>
        /// A dotted name whose last suffix is not an accepted bundle extension is shown whole;
        /// otherwise only the text before the first dot is shown. Example: for a.b.abc with .abc
        /// accepted, Name is a, and a name without any dot comes back unchanged.
        /// </summary>
        public string Name
        {
            get 
            {
                if (fileSystemInfo.Name.Contains("."))
                {
                    FileOpsHelper helper = new FileOpsHelper();
                    if (!helper.IsValidBundleFileExt(fileSystemInfo.Name.Remove(0, fileSystemInfo.Name.LastIndexOf('.'))))
                    {
                        return fileSystemInfo.Name;
                    }
                }
                string[] splitFileName = fileSystemInfo.Name.Split('.');
                return splitFileName[0];
            }
        }

        public string FullName
        {
            get
            {
                return fileSystemInfo.FullName;
            }
        }
    }
}
