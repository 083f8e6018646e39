/*
 * A page model for matte settings, shared as a single instance, that holds the selected eDPM
 * device, its keyer channel, a matte and the string names of the selected buttons and parameter.
 * Each property setter stores the value and then raises OnPropertyChanged with the property's
 * name, so bound views refresh. Defaults come from the first eDPM in SystemResources.Frame and its
 * first channel. In design mode the Instance getter rebuilds the model while its device is still
 * null.
 */
using System;

using MMS_Master.CustomControls;
using MMS_Master.Localization;

namespace MMS_Master.Pages
{
    public class eDPMMatteModel : PageModelBase
    {
        /// <summary>
        /// Created lazily by the Instance getter and reused after that.
        /// </summary>
        private static eDPMMatteModel instance = null;

        private Devices.eDPM masterME;
        private Devices.eDPMChannel _masterKeyer;
        private string masterBkgnd;
        private string masterMatte;
        private string masterMEBkgnd;
        private string masterParam;

        /// <summary>
        /// The constructor does not set this, so it stays null until MasterWipe is assigned.
        /// </summary>
        Devices.Matte masterwipe = null;

        #region Accessors

        /// <summary>
        /// Protected, so other code gets the model through Instance. If reading EDPM[0] or
        /// Channel[0] throws, the error is logged and every later assignment is skipped, including
        /// the string defaults and the KnobControls array.
        /// </summary>
        protected eDPMMatteModel()
        {
            try
            {
                masterME = SystemResources.Frame.EDPM[0];
                _masterKeyer = SystemResources.Frame.EDPM[0].Channel[0];
                masterMatte = "_Key1Fill_Button";
                masterBkgnd = "BKGDBaseColor_Params";               
                masterMEBkgnd = "_KeysSelect_Button";
                masterParam = "BaseColor";

                // This allocates five empty slots and assigns no controls to them.
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                 LogNut.LogManager.LogException(ex);
            }
        }

        public static eDPMMatteModel Instance
        {
            get
            {
                // In the designer a cached instance whose device is null (for example, built
                // before the frame had devices) is replaced, so a later call can pick up the
                // device.
                if (SystemResources.IsInDesignMode)
                {
                    if (instance != null)
                    {
                        if (instance.masterME == null)
                            instance = new eDPMMatteModel();
                    }
                }

                if (instance == null)
                {
                    instance = new eDPMMatteModel();
                }

                return instance;
            }

        }

        /// <summary>
        /// The setter assigns before notifying, so listeners read the new value. It raises the
        /// event even when the value is unchanged.
        /// </summary>
        public Devices.eDPM MasterME
        {
            set
            {
                masterME = value;
                OnPropertyChanged("MasterME");
            }
            get
            {
                return masterME;
            }
        }


        public Devices.eDPMChannel MasterKeyer
        {
            set
            {
                _masterKeyer = value;
                OnPropertyChanged("MasterKeyer");
            }
            get
            {
                return _masterKeyer;
            }
        }
       
        /// <summary>
        /// Holds the name of the selected matte button. It defaults to "_Key1Fill_Button".
        /// </summary>
        public string MasterMatte
        {
            set
            {
                masterMatte = value;
                OnPropertyChanged("MasterMatte");
            }
            get
            {
                return masterMatte;
            }
        }

        public string MasterBkgnd
        {
            set
            {
                masterBkgnd = value;
                OnPropertyChanged("MasterBkgnd");
            }
            get
            {
                return masterBkgnd;
            }
        }
           
        public string MasterMEBkgnd
        {
            set
            {
                masterMEBkgnd = value;
                OnPropertyChanged("MasterMEBkgnd");
            }
            get
            {
                return masterMEBkgnd;
            }
        }

        public Devices.Matte MasterWipe
        {
            get { return masterwipe; }
            set 
            {
                masterwipe = value;
                OnPropertyChanged("MasterWipe");
            }
        }

        public string MasterParam
        {
            get
            {
                return masterParam;
            }
            set
            {
                masterParam = value;
                OnPropertyChanged("MasterParam");
            }
        }

        #endregion

    }
}
