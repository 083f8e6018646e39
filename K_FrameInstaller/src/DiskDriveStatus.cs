/*
 * Holds the fields DiskDriveInfo parses for one drive: numbers from the base status row, the drive
 * number text used in the per-drive command, and the volume found later. m_bDataValid starts false
 * and becomes true only when a volume is found.
 */
namespace K_FrameInstaller
{
    public class DiskDriveStatus
    {
        public string m_Volume;
        public bool m_bDataValid;
        public int m_iDriveNum;
        public string m_DriveNumString;
        public int m_iNumPartitions;
        public int m_iNumCylinders;
        public int m_iNumHeads;
        public int m_iNumSectors;
        public double m_dSizeMBytes;
        public string m_sModel;

        // ==========
        public DiskDriveStatus()
        {
            m_bDataValid = false;
            m_iDriveNum = 0;
            m_iNumPartitions = 0;
            m_iNumCylinders = 0;
            m_iNumHeads = 0;
            m_iNumSectors = 0;
            m_dSizeMBytes = 0.0;
        }

        // =============
        ~DiskDriveStatus()
        {
            m_bDataValid = false;       
        }
        
    }
}
