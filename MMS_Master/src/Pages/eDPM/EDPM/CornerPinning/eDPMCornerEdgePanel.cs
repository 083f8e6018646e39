/*
 * Groups the five corner-pin parameter groups: top-left, top-right, bottom-left and bottom-right,
 * followed by All. All five share the same parent view model. When the parent reports a
 * "MasterKey" change, the panel calls Update on each group in list order. This refreshes their
 * values and their knob bindings.
 */
using SharedEnums;
using System.Collections.Generic;
using DPM = Devices.CplParameters.DeviceBase;
using KfmKey = Devices.CplParameters.DeviceState;


namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    public class eDPMCornerEdgePanel : UIShared.ViewModel.ModelBase
    {
        #region Private Property

        eDPMCornerPinning_ViewModel parent;

        #endregion

        #region Init Method
        public eDPMCornerEdgePanel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            CornerList = new List<eDPMParamGroupBaseModel>() {
                new eDPMCornerParamModel(CornerCropParam.TopLeft, parent),
                new eDPMCornerParamModel(CornerCropParam.TopRight, parent),
                new eDPMCornerParamModel(CornerCropParam.BottomLeft, parent),
                new eDPMCornerParamModel(CornerCropParam.BottomRight, parent),
                new eDPMAllParamModel(parent)
            };
            // The child models subscribe in their constructors, before this line runs. So on a
            // MasterKey change their own handlers run first, and then this panel's loop calls
            // Update on each of them again.
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }
        #endregion

        #region Public Property
        public List<eDPMParamGroupBaseModel> CornerList { get; private set; }
        #endregion

        #region Public Method
        public void Update()
        {
            foreach (var corner in CornerList)
            {
                corner.Update();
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
