/*
 * Wraps a DriveInfo as a browser item whose Name and FullName are both the drive's root name, such
 * as D:\, and exposes the DriveInfo itself for callers that need drive details.
 */
using System.IO;
using System.Windows;
using LogNut;
using CsLib;

namespace MMS_Master.CustomControls
{
    public class DriveAdapter : IBrowserItem
    {
        DriveInfo driveInfo;

        public DriveAdapter(DriveInfo drive)
        {
            this.driveInfo = drive;
        }

        public string Name
        {
            get 
            {
                return driveInfo.Name;
            }
        }

        public string FullName
        {
            get
            {
                return driveInfo.Name;
            }
        }

        public DriveInfo DriveInfo
        {
            get
            {
                return driveInfo;
            }
        }
    }
}
