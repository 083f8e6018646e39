using System;
using SharedEnums;
using MMS_Master.Pages.iDPM.Common;

namespace MMS_Master.Pages.iDPM.Borderline
{
    /// <summary>
    /// Glow type.
    /// </summary>
    public class iDPMGlowModel : iDPMBaseModel
    {
        /// <summary>
        /// Gets or Sets the glow type.
        /// </summary>
        public GlowType Type { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">Glow type</param>
        /// <param name="parent">Parent iDPM borderline view model</param>
        public iDPMGlowModel(GlowType type, iDPMBorderline_ViewModel parent)
        {
            // Type is fixed at construction and cannot be changed later, so each model stands for
            // one glow choice.
            Type = type;
            this.parent = parent;
        }

        /// <summary>
        /// Set EM GlowType.
        /// </summary>
        /// <param name="model"></param>
        public override void SetValue(iDPMMECommonModel model)
        {
            // Writes the glow type as a short into the effect's GlowState entry; GlowType values
            // must fit in a short.
            model.State[E_PID.GlowState].Property = (short)Type;
        }
    }
}
