/*
 * Defines a checkable option base and, derived from it, one light-type choice for a single light.
 * Each iDPMLightSourceModel holds a Source value and its owning tab. SetValue writes that value,
 * cast to short, into the LightType property of the light at the tab's Index on the given model.
 * This is the reverse of the tab's Update, which reads the value back with Convert.ToInt16.
 */
using MMS_Master.Pages.iDPM.Common;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Lighting
{
    public abstract class iDPMFrBaseModel : ModelBase
    {
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public abstract void SetValue(iDPMMECommonModel model);
    }

    public class iDPMLightSourceModel : iDPMFrBaseModel
    {
        private iDPMLightSourceTabModel parent;

        public Source Mode { get; private set; }

        public iDPMLightSourceModel(Source mode, iDPMLightSourceTabModel parent)
        {
            Mode = mode;
            this.parent = parent;
        }

        public override void SetValue(iDPMMECommonModel model)
        {
            model.Light.Lights[parent.Index].Light.LightControls.LightType.Property = (short)Mode;
        }
    }
}
