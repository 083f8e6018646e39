/*
 * Page model for the media port configuration page. It holds the config model and hands that
 * model's hue, brightness and saturation properties to the knobs, returning null for each while no
 * model is set. The HDR state is copied from the main window model at construction and again on
 * each UpdateHDR call.
 */
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// Model of the media port configuration page: the model the page's knobs and keypad act on
    /// (MasterModIOConfigModel), the five knob slots, and the HDR flag followed from the main
    /// window model.
    /// </summary>
    public class MediaPortConfigVM : PageModelBase
    {
        public MediaPortConfigVM()
        {
            // The array starts with all five entries null.
            KnobControls = new MMS_Knob_Control[5];
            IsHDREnabled = MMS_Window_Model.GetInstance().IsHDREnabled;
        }

        private ModIOConfigModel masterModIOConfigModel;
        public ModIOConfigModel MasterModIOConfigModel
        {
            get { return masterModIOConfigModel; }
            set
            {
                // Setting the same model again raises no change notification.
                if (masterModIOConfigModel == value) return;
                masterModIOConfigModel = value;
                OnPropertyChanged("MasterModIOConfigModel");
            }
        }

        private bool isHDREnabled;
        public bool IsHDREnabled
        {
            get { return isHDREnabled; }
            set
            {
                if (isHDREnabled == value) return;
                isHDREnabled = value;
                OnPropertyChanged("IsHDREnabled");
            }
        }

        public void UpdateHDR()
        {
            // Nothing in this class listens for HDR changes, so this must be called for the page
            // to see an HDR change made after construction.
            IsHDREnabled = MMS_Window_Model.GetInstance().IsHDREnabled;
        }

        public IProperty GetHueKnobProperty()
        {
            if (MasterModIOConfigModel != null) return MasterModIOConfigModel.GetHueProperty();
            return null;
        }

        public IProperty GetBrightnessKnobProperty()
        {
            if (MasterModIOConfigModel != null) return MasterModIOConfigModel.GetBrightnessProperty();
            return null;
        }

        public IProperty GetSaturationKnobProperty()
        {
            if (MasterModIOConfigModel != null) return MasterModIOConfigModel.GetSaturationProperty();
            return null;
        }
    }
}
