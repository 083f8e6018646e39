/*
 * Crop model with IsSoftness set, so rerouting clears IsJoyed on every knob.
 */
using MMS_Master.CustomControls;

namespace MMS_Master.Models.KnobControls
{
    class JoyableCropSoftModel : JoyableCropModel
    {
        public JoyableCropSoftModel(MMS_Knob_Control[] knobControls) : base(knobControls)
        {
            this.IsSoftness = true;
        }
    }
}
