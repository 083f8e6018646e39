/*
 * Holds the shared state for an EDPM video-processing page: which ME and video processor it works
 * on, plus a property-group name and a color-modifier property name. GetInstance creates a single
 * instance on its first call and returns it afterwards; it starts on the first EDPM's first
 * channel processor. Setting MasterME re-targets MasterVideoProcessor to the matching keyer or
 * background slot on the new ME, so the same kind of slot stays selected. Setters log exceptions
 * instead of throwing them.
 */
using System;

namespace MMS_Master.Pages
{
    public class EDPMVideoProcModel : PageModelBase
    {
        /// <summary>
        /// Stays null until the first GetInstance call, which then fills it for every later call.
        /// </summary>
        private static EDPMVideoProcModel _instance = null;

        /// <summary>
        /// Protected, so instances come from GetInstance or from subclasses.
        /// </summary>
        protected EDPMVideoProcModel()
        {
            try
            {
                this.masterPropertyGroup = "Proc Amp Gain";

                this.masterColorModProp = "White_Property";

                // Five knob slots are allocated but left empty, and the master knob starts unset.
                this.KnobControls = new MMS_Master.CustomControls.MMS_Knob_Control[5];
                this.MasterKnobControl = null;

                // The backing fields are written directly, so no change notifications fire and the
                // MasterME remapping does not run here. If EDPM[0] or its Channel[0] cannot be
                // read, the exception is logged and the fields not yet set stay null.
                this.masterME = SystemResources.Frame.EDPM[0];
                this.masterVideoProcessor = SystemResources.Frame.EDPM[0].Channel[0].VideoProcessor;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public static EDPMVideoProcModel GetInstance()
        {
            if (_instance == null)
                _instance = new EDPMVideoProcModel();

            return _instance;
        }

        private Devices.eDPM masterME;
        public Devices.eDPM MasterME
        {
            get
            {
                return this.masterME;
            }
            set
            {
                try
                {
                    this.masterME = value;
                    this.OnPropertyChanged("MasterME");

                    // Remapping needs the previous processor's DID, so it is skipped while no
                    // processor is selected.
                    if (this.masterVideoProcessor != null)
                    {
                        int bkgdOrKey;
                        int meNumber;

                        int did = (int)this.masterVideoProcessor.DID;

                        // Bits 24 to 27 choose the branch. For example, DID 0x08000123 masks to
                        // 0x08000000 and takes the keyer path, while 0x01000123 takes the
                        // background path.
                        if ((did & 0x0F000000) == 0x08000000)
                        {
                            // The index decoded from the old DID selects the same channel position
                            // on the new ME, and assigning through the property raises its change
                            // notification.
                            Devices.CPLHelper.GetKeyerID(this.masterVideoProcessor.DID, out meNumber, out bkgdOrKey, true);
                            this.MasterVideoProcessor = this.masterME.Channel[bkgdOrKey].VideoProcessor;
                        }
                        else
                        {
                            // In the same way, the decoded index selects the matching entry in the
                            // new ME's Bkgds collection.
                            Devices.CPLHelper.GetBkgdID(this.masterVideoProcessor.DID, out meNumber, out bkgdOrKey, true);
                            this.MasterVideoProcessor = this.masterME.Bkgds[bkgdOrKey].VideoProcessor;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }

        private string masterPropertyGroup;
        public string MasterPropertyGroup
        {
            get
            {
                return this.masterPropertyGroup;
            }
            set
            {
                try
                {
                    this.masterPropertyGroup = value;
                    this.OnPropertyChanged("MasterPropertyGroup");
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }

        private Devices.VideoProcessor masterVideoProcessor;
        public Devices.VideoProcessor MasterVideoProcessor
        {
            get
            {
                return this.masterVideoProcessor;
            }
            set
            {
                try
                {
                    this.masterVideoProcessor = value;
                    this.OnPropertyChanged("MasterVideoProcessor");
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }

        private string masterColorModProp;
        public string MasterColorModProp
        {
            get
            {
                return this.masterColorModProp;
            }
            set
            {
                try
                {
                    this.masterColorModProp = value;
                    this.OnPropertyChanged("MasterColorModProp");
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }
    }
}
