using System;
using Devices;
using SharedEnums;
using MMS_Master.Pages.iDPM.Common;

namespace MMS_Master.Pages.iDPM.Borderline
{
    /// <summary>
    /// Crop type.
    /// </summary>
    public class iDPMCropModel : iDPMBaseModel
    {
        /// <summary>
        /// Gets or Sets the crop type.
        /// </summary>
        public CropType Type { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">Crop type</param>
        /// <param name="parent">Parent iDPM borderline view model</param>
        public iDPMCropModel(CropType type, iDPMBorderline_ViewModel parent)
        {
            // Type is fixed at construction and cannot be changed later, so each model stands for
            // a single crop choice.
            Type = type;
            this.parent = parent;
        }

        /// <summary>
        /// Set EM CropType.
        /// </summary>
        /// <param name="model"></param>
        public override void SetValue(iDPMMECommonModel model)
        {
            // Writes the crop type as a short into the effect's CropState entry, so CropType
            // values must fit in a short; the parent is not consulted here.
            model.State[E_PID.CropState].Property = (short)Type;
        }
    }
}
