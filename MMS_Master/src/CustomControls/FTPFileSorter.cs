/*
 * Compares FTP file entries for sorting through the non-generic IComparer interface, by name or by
 * extension and ignoring case. The key is fixed when the sorter is built and defaults to name.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using FtpFileInfo = MMS_Master.Pages.FileOps.FTPManager.FtpFileInfo;

namespace MMS_Master.CustomControls
{
    public class FTPFileSorter : IComparer
    {
        public enum E_SortType { Name, Type };
        private E_SortType sortType = E_SortType.Name;

        public FTPFileSorter() { }
        public FTPFileSorter(E_SortType compareBy)
        {
            sortType = compareBy;
        }

        int IComparer.Compare(object x, object y)
        {
            // Stays 0 if the cast or comparison throws, so that pair counts as equal and the sort
            // goes on.
            int res = 0;
            
            try
            {
                FtpFileInfo infoOne = (FtpFileInfo)x;
                FtpFileInfo infoTwo = (FtpFileInfo)y;

                switch (sortType)
                {
                    case E_SortType.Type:
                        // Files with the same extension compare equal, since there is no tie-break
                        // on name.
                        res = new CaseInsensitiveComparer().Compare(infoOne.Extension, infoTwo.Extension);
                        break;

                    case E_SortType.Name:
                    default:	// fall to name, if something goes wrong...
                        res = new CaseInsensitiveComparer().Compare(infoOne.Name, infoTwo.Name);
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
