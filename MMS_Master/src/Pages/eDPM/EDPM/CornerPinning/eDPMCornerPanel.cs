/*
 * Holds the three checkbox models of the corner-pin screen: corner pinning, view-through and crop.
 * On a parent "MasterKey" change it refreshes them, then reports the CornerPinning effect as
 * enabled or disabled to the shared effect-state singleton. The singleton is told enabled when the
 * first checkbox is checked and disabled otherwise. CornerVisibility notifies both its bound views
 * and CornerPanelChanged subscribers.
 */
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.iDPM.Common;
using SharedEnums;
using System.Collections.Generic;
using System.Windows;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    public class eDPMCornerPanel : ModelBase
    {
        #region Private Property
        eDPMCornerPinning_ViewModel parent;
        Visibility cornerVisibility;
        #endregion

        #region Init Method
        public eDPMCornerPanel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            // Order matters. Index 0 decides the effect state in Update, and index 1 is read by
            // the corner parameter models to enable the opacity knob.
            CornerList = new List<eDPMChkBoxBaseModel>() { new eDPMCornerPinningModel(parent), new eDPMViewThruModel(parent), new eDPMCropModel(parent) };
            this.parent.PropertyChanged += OnParentPropertyChanged;
         }

        #endregion

        #region Public Property

        public List<eDPMChkBoxBaseModel> CornerList { get; private set; }

        public Visibility CornerVisibility
        {
            get { return cornerVisibility; }
            set
            {
                // Both the property notification and CornerPanelChanged fire only when the value
                // actually changes.
                if (cornerVisibility != value)
                {
                    cornerVisibility = value;
                    OnPropertyChanged("CornerVisibility");
                    CornerPanelChanged?.Invoke();
                }
            }
        }

        #endregion

        #region Public Method

        public delegate void CornerPanelChangedHandler();

        public event CornerPanelChangedHandler CornerPanelChanged;

        public void Update()
        {
            foreach (var corner in CornerList)
            {
                corner.Update();
            }
            // This runs after the loop, so it reads CornerList[0].IsChecked after that model's own
            // Update has run.
            iDPMEffectStateModel.Instance.SeteDPMEffectState(ButtonIndex.CornerPinning, this.CornerList[0].IsChecked ? iDPMState.Enable : iDPMState.Disable);
        }
        #endregion

        #region Private Method

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
                Update();
        }

        #endregion
    }
}
