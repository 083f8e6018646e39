/*
 * Holds the page state for a color corrector view as one shared model: the selected eDPM
 * mix-effect, one of its color correctors, and the video source feeding that corrector, plus two
 * strings for the property group and knob mode. Setting MasterME finds the matching corrector in
 * the new mix-effect from the current corrector's device ID, and setting MasterColorCorrector then
 * finds the matching video source, so one assignment updates all three. Every setter raises a
 * property-changed notification and logs exceptions instead of rethrowing them.
 */
using System;
using Devices;
using CsLib;
using LogNut;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages
{
    public class EDPMColorCorrectorModel : PageModelBase
    {
        #region Constructor 
        /// <summary>
        /// Protected, so callers get the model through GetInstance. It picks the first mix-effect
        /// with channel 0's corrector and near fill source, using a dummy frame in design mode. If
        /// no mix-effect is enabled, the three device fields stay null.
        /// </summary>
        protected EDPMColorCorrectorModel()
        {
            try
            {
                masterPropertyGroup = "Red";
                knobMode = "Gain_Lift";
                KnobControls = new MMS_Knob_Control[5];                
                MasterKnobControl = null;

                if (SystemResources.IsInDesignMode)
                {
                    masterME = Frame.GetDummyInstance().EDPM[0];
                    masterColorCorrector = masterME.Channel[0].ColorCorrector;
                    masterVideoSource = masterME.Channel[0].Sources.Near.Fill;
                }
                else
                {
                    //Set for first enabled model on frame
                    foreach (Devices.eDPM mixEffect in SystemResources.Frame.EDPM)
                    {
                        // The property value is converted to bool. The return ends the constructor
                        // at the first enabled mix-effect, so later ones are never checked.
                        if (Convert.ToBoolean(mixEffect.IsEnabled.Property))
                        {
                            this.masterME = mixEffect;
                            masterColorCorrector = masterME.Channel[0].ColorCorrector;
                            masterVideoSource = masterME.Channel[0].Sources.Near.Fill;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Creates the model on first call and returns that same object afterwards.
        /// </summary>
        public static EDPMColorCorrectorModel GetInstance()
        {
            if (_instance == null)
                _instance = new EDPMColorCorrectorModel();
            return _instance;
        }

        public Devices.eDPM MasterME 
        {
            get { return masterME; }
            set 
            {
                try
                {
                    this.masterME = value;
                    OnPropertyChanged("MasterME");

                    // The corrector still in the field is the old one, and its device ID picks the
                    // corrector at the same position in the new mix-effect. Nothing is re-resolved
                    // until a corrector has been set.
                    if (masterColorCorrector != null)
                    {
                        int deviceId, parentId;
                        // Masks bits 24 to 27 of the device ID. For example, 0x08000003 masks to
                        // 0x08000000 and takes the keyer branch, while 0x01000003 masks to
                        // 0x01000000 and takes the background branch.
                        if(((int)masterColorCorrector.DID & 0x0F000000) == 0x08000000)
                        {
                            CPLHelper.GetKeyerID(masterColorCorrector.DID, out parentId, out deviceId, true);
                            // Assigning through the property rather than the field also
                            // re-resolves the video source.
                            MasterColorCorrector = masterME.Channel[deviceId].ColorCorrector;
                        }
                        else 
                        {
                            CPLHelper.GetBkgdID(masterColorCorrector.DID, out parentId, out deviceId, true);
                            MasterColorCorrector = masterME.Bkgds[deviceId].ColorCorrector;
                        }
                    }
                }
                catch (Exception ex) { LogNut.LogManager.LogException(ex); }
            }
        }

        public string MasterPropertyGroup
        {
            get { return masterPropertyGroup; }
            set 
            {
                try
                {
                    this.masterPropertyGroup = value;
                    OnPropertyChanged("MasterPropertyGroup");
                }
                catch (Exception ex) { LogNut.LogManager.LogException(ex); }
            }
        }

        public IColorCorrector MasterColorCorrector 
        {
            get { return masterColorCorrector; }
            set 
            {
                try
                {
                    this.masterColorCorrector = value;
                    OnPropertyChanged("MasterColorCorrector");

                    // Works like the MasterME setter one level down, but reads the DID of the
                    // corrector just stored. It runs only once a source exists.
                    if (masterVideoSource != null)
                    {
                        int deviceId, parentId;
                        if (((int)masterColorCorrector.DID & 0x0F000000) == 0x08000000)//this is keyer
                        {
                            CPLHelper.GetKeyerID(masterColorCorrector.DID, out parentId, out deviceId, true);
                            // Keyer branch: the channel's near fill source.
                            MasterVideoSource = masterME.Channel[deviceId].Sources.Near.Fill;
                        }
                        else
                        {
                            CPLHelper.GetBkgdID(masterColorCorrector.DID, out parentId, out deviceId, true);
                            // Background branch: the background's Near source itself, not its
                            // Fill.
                            MasterVideoSource = masterME.Bkgds[deviceId].Sources.Near;
                        }
                    }
                }
                catch (Exception ex) { LogNut.LogManager.LogException(ex); }
            }
        }

        public ILogicalSource MasterVideoSource 
        {
            get { return masterVideoSource; }
            set 
            {
                try
                {
                    this.masterVideoSource = value;
                    OnPropertyChanged("MasterVideoSource");
                }
                catch (Exception ex) { LogNut.LogManager.LogException(ex); }
            }
        }

        public string KnobMode
        {
            get { return knobMode; }
            set 
            { 
                try
                {
                    knobMode = value;
                    OnPropertyChanged("KnobMode");
                }
                catch (Exception ex) { LogNut.LogManager.LogException(ex); }
            }
        }
        #endregion

        #region private members
        /// <summary>
        /// Shared object returned by GetInstance.
        /// </summary>
        static EDPMColorCorrectorModel _instance = null;
        Devices.eDPM masterME;
        string masterPropertyGroup;
        string knobMode;        
        /// <summary>
        /// Kept between changes so its DID can locate the matching corrector when the mix-effect
        /// changes.
        /// </summary>
        Devices.IColorCorrector masterColorCorrector;
        Devices.ILogicalSource masterVideoSource;
        #endregion
    } 
}
