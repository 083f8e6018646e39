using System;
using Devices;
using LogNut;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Model of the eDPM source page: the eDPM and the source of it the page acts on, which of the
    /// key sources that is, the logical-source filter and the auto-scroll lock. One shared
    /// instance is served by Instance.
    /// </summary>
    public class EDPMSourceOpsModel : PageModelBase
    {
        private static EDPMSourceOpsModel instance;
        private Devices.eDPM masterEDPM;
        private ILogicalSource masterEDPMSource;
        private UISource masterUISource;
        private bool isAutoScroll = true;

        protected EDPMSourceOpsModel()
        {
            try
            {
                LogSrcFilterModel = new LogSrcFilterViewModel();
                this.KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static EDPMSourceOpsModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EDPMSourceOpsModel();
                }
                return instance;
            }
        }

        public LogSrcFilterViewModel LogSrcFilterModel { get; private set; }

        public Devices.eDPM MasterEDPM
        {
            get { return masterEDPM; }
            set
            {
                masterEDPM = value;
                OnPropertyChanged("MasterEDPM");
            }
        }

        public ILogicalSource MasterEDPMSource
        {
            get { return masterEDPMSource; }
            set
            {
                masterEDPMSource = value;
                OnPropertyChanged("MasterEDPMSource");
            }
        }

        /// <summary>
        /// Which key source (near/far, fill/cut) the master source is.
        /// </summary>
        public UISource MasterUISource
        {
            get { return masterUISource; }
            set
            {
                masterUISource = value;
                OnPropertyChanged("MasterUISource");
            }
        }

        /// <summary>
        /// While on, the list scrolls to the master source.
        /// </summary>
        public bool IsAutoScroll
        {
            get { return isAutoScroll; }
            set
            {
                isAutoScroll = value;
                OnPropertyChanged("IsAutoScroll");
            }
        }
    }
}
