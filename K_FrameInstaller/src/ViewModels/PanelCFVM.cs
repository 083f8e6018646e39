using CsLib;
using System.Collections.Generic;

namespace K_FrameInstaller.ViewModels
{
    /// <summary>
    /// View model of the CF card page: the drives of this PC as the imaging tool reports them.
    /// </summary>
    public class PanelCFVM : BaseViewModel
    {
        private List<string> _diskStatusList = new List<string>();

        public List<string> DiskStatusList
        {
            get { return _diskStatusList; }
            private set
            {
                _diskStatusList = value;
                Notify("DiskStatusList");
            }
        }

        /// <summary>
        /// Asks the imaging tool for the drive table and each drive's volume; the list stays empty
        /// when the table cannot be read.
        /// </summary>
        public void PopulateDiskStatusList()
        {
            DiskDriveInfo driveInfo = new DiskDriveInfo();
            List<string> disks = new List<string>();

            if (driveInfo.RetrieveGdiskDriveInfo())
            {
                for (int i = 0; i < driveInfo.NumDrives(); i++)
                {
                    DiskDriveStatus status = driveInfo.GetDriveData(i);
                    disks.Add(string.Format("Drive {0}: {1} {2} ({3:0.#} MB)", status.m_iDriveNum,
                        status.m_bDataValid ? status.m_Volume : "-", status.m_sModel, status.m_dSizeMBytes));
                }
            }
            DiskStatusList = disks;
        }
    }
}
