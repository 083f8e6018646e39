using System;
using System.Collections;
using System.IO;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Orders the paths of the file browser by name or by type (extension), ignoring case; the
    /// local counterpart of FTPFileSorter, whose members keep the same order.
    /// </summary>
    public class FileSorter : IComparer
    {
        public enum E_SortType { Name, Type };
        private E_SortType sortType = E_SortType.Name;

        public FileSorter() { }
        public FileSorter(E_SortType compareBy)
        {
            sortType = compareBy;
        }

        /// <summary>
        /// Compares two paths; anything that is not a path counts as equal.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            int res = 0;
            try
            {
                string pathOne = (string)x;
                string pathTwo = (string)y;
                switch (sortType)
                {
                    case E_SortType.Type:
                        res = new CaseInsensitiveComparer().Compare(Path.GetExtension(pathOne), Path.GetExtension(pathTwo));
                        break;

                    case E_SortType.Name:
                    default:
                        res = new CaseInsensitiveComparer().Compare(Path.GetFileName(pathOne), Path.GetFileName(pathTwo));
                        break;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return res;
        }
    }
}
