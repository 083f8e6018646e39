/*
 * Represents one crop option (Crop, Pan or Scan) for the crop knobs. Every instance listens for
 * the parent's "CropSelected" change and sets IsChecked when its Type equals parent.CropSelected.
 * Only the checked option then changes the shared knob panel: it sets the title of knob 2 and
 * shows or hides the other knobs for that option. UpdateEffectState passes a bus list on to the
 * shared effect-state singleton.
 */
using MMS_Master.Localization;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.iDPM.Common;
using System.Collections.Generic;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    public class eDPMCropPanScanModel : UIShared.ViewModel.ModelBase
    {
        #region Private Property

        bool isChecked;
        eDPMCornerPinning_ViewModel parent;

        #endregion

        #region Init Method
        public eDPMCropPanScanModel(CropEdgeType type, eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            this.Type = type;
            this.parent.PropertyChanged += OnParentPropertyChanged;
         }
        #endregion

        #region Public Property
        public CropEdgeType Type { get; private set; }
        /// <summary>
        /// The notification is raised only when the value actually changes.
        /// </summary>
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

        #endregion

        #region Private Method

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CropSelected"))
            {
                // All three options receive the same CropSelected change; only the one whose Type
                // matches becomes checked and goes on to rearrange the knobs.
                this.IsChecked = Type == parent.CropSelected;
                UpdateKnobProperty();
            }
        }

        private void UpdateKnobProperty()
        {
            if (IsChecked)
            {
                // Only the title of knob 2 changes with the option; the other knobs keep whatever
                // titles they already have.
                switch (Type)
                {
                    case CropEdgeType.Crop:
                            // Crop makes all five knobs visible, however many the panel holds.
                            foreach (var knob in parent.KnobPanel.Knobs)
                            {
                                knob.Visibility = System.Windows.Visibility.Visible;
                            }
                            parent.KnobPanel.Knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropEdgeAll").InnerText;
                        break;
                    case CropEdgeType.Pan:
                            parent.KnobPanel.Knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropEdgePan").InnerText;
                            // Pan shows knobs 1 to 3 and hides knobs 0 and 4. Scan, below, shows
                            // knobs 0, 2 and 4 and hides knobs 1 and 3.
                            parent.KnobPanel.Knobs[0].Visibility = System.Windows.Visibility.Collapsed;
                            parent.KnobPanel.Knobs[1].Visibility = System.Windows.Visibility.Visible;
                        parent.KnobPanel.Knobs[2].Visibility = System.Windows.Visibility.Visible;
                        parent.KnobPanel.Knobs[3].Visibility = System.Windows.Visibility.Visible;
                        parent.KnobPanel.Knobs[4].Visibility = System.Windows.Visibility.Collapsed;
                        break;
                    case CropEdgeType.Scan:
                        parent.KnobPanel.Knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropEdgeScan").InnerText;
                        parent.KnobPanel.Knobs[0].Visibility = System.Windows.Visibility.Visible;
                        parent.KnobPanel.Knobs[1].Visibility = System.Windows.Visibility.Collapsed;
                        parent.KnobPanel.Knobs[2].Visibility = System.Windows.Visibility.Visible;
                        parent.KnobPanel.Knobs[3].Visibility = System.Windows.Visibility.Collapsed;
                        parent.KnobPanel.Knobs[4].Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The list is passed on unchanged with a true flag; nothing in this class calls this
        /// method.
        /// </summary>
        public void UpdateEffectState(List<eDPMBusCommonModel> assignedList)
        {
            iDPMEffectStateModel.Instance.UpdateeDPMEffectState(assignedList, true);
        }
        #endregion
    }
}
