/*
 * Represents one path feature option, one of Linear, SLinear, Curve or PathHold in the view
 * model's PathControlDic, as a feature type plus a checked flag that notifies only on change. The
 * view model creates one per feature, keyed by that feature.
 */
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Lighting
{
    public class iDPMPathControlModel : ModelBase
    {
        private iDPMLighting_ViewModel parent;
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if(isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public iDPMPathControlModel(iDPMFrFeature type, iDPMLighting_ViewModel parent)
        {
            Type = type;
            this.parent = parent;
        }
    }
}
