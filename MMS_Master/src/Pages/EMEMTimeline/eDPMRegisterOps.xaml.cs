using Devices;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// eDPM E-MEM register ops: the E-MEM register ops for the master E-MEM level of the first eDPM.
    /// </summary>
    public class eDPMRegisterOps : EMEMRegisterOps
    {
        public eDPMRegisterOps()
        {
            TitleTextBlock.Text = "eDPM E-MEM Register Ops";
        }

        protected override MasterEMemLevel Master
        {
            get { return SystemResources.Frame.EDPM[0].MasterEMEMLevel; }
        }
    }
}
