/*
 * Holds the fixed set of five knobs shown for the split-mirror page and whether the panel is
 * enabled. It listens to the parent view model and re-enables the panel whenever its MasterParam
 * property changes, while the parameter models decide which knobs are shown and what they bind to.
 */
using System.Collections.Generic;
using System.ComponentModel;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.SplitMirror
{
    public class iDPMKnobPanelModel : ModelBase
    {
        /// <summary>
        /// Starts false, so the panel is disabled until MasterParam changes or a parameter model
        /// enables it.
        /// </summary>
        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        private iDPMSplitMirror_ViewModel parent;

        /// <summary>
        /// The list is created once, always with five entries, and the setter is private, so
        /// callers can rely on indexes 0 to 4.
        /// </summary>
        public List<iDPMKnobBaseModel> Knobs { get; private set; }
        public iDPMKnobPanelModel(iDPMSplitMirror_ViewModel parent)
        {
            this.parent = parent;
            this.Knobs = new List<iDPMKnobBaseModel>
            {
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent)
            };

            // subscribe the Event of iDPMSplitMirror_ViewModel
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ensure the KnobControl is updated after the pathControlDic is got with switching from other control.
            if (e.PropertyName.Equals("MasterParam"))
            {
                // The panel is enabled on every MasterParam change, whatever state the parameter
                // models left it in.
                this.IsEnabled = true;
            }
        }
    }
}
