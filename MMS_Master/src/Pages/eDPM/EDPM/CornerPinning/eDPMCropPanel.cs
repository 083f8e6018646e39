/*
 * Holds the crop side of the corner-pin screen: two crop parameter models (edge and softness) and
 * one option model for each CropEdgeType. On a parent "MasterKey" change it refreshes only the
 * parameter models. The option models follow "CropSelected" through their own subscriptions. Two
 * Visibility properties let views show or hide the panel and its options.
 */
using System.Collections.Generic;
using System.Windows;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    public class eDPMCropPanel : ModelBase
    {
        #region Private Property
        eDPMCornerPinning_ViewModel parent;
        Visibility visibility;
        Visibility cropOptionVisibility;

        #endregion

        #region Init Method
        public eDPMCropPanel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            // Both CropList entries are refreshed by Update. CropOption holds the Crop, Pan and
            // Scan models in that order.
            CropList = new List<eDPMCropParamModel>() { new eDPMCropEdgeModel(parent), new eDPMCropSoftnessModel(parent) };
            CropOption = new List<eDPMCropPanScanModel>() { new eDPMCropPanScanModel(CropEdgeType.Crop, parent), new eDPMCropPanScanModel(CropEdgeType.Pan, parent), new eDPMCropPanScanModel(CropEdgeType.Scan, parent) };
            this.parent.PropertyChanged += OnParentPropertyChanged;
            }

        #endregion

        #region Public Property
        public List<eDPMCropParamModel> CropList { get; private set; }

        public List<eDPMCropPanScanModel> CropOption { get; private set; }

        public Visibility CropOptionVisibility
        {
            get { return cropOptionVisibility; }

            set
            {
                if (cropOptionVisibility != value)
                {
                    cropOptionVisibility = value;
                    OnPropertyChanged("CropOptionVisibility");
                }
            }
        }

        /// <summary>
        /// Like CropOptionVisibility, this raises a notification only when the value actually
        /// changes.
        /// </summary>
        public Visibility Visibility
        {
            get { return visibility; }

            set
            {
                if (visibility != value)
                {
                    visibility = value;
                    OnPropertyChanged("Visibility");
                }
            }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Only CropList is refreshed here; the option models are not touched, since they react to
        /// CropSelected on their own.
        /// </summary>
        public void Update()
        {
            foreach (var crop in CropList)
            {
                crop.Update();
            }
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
