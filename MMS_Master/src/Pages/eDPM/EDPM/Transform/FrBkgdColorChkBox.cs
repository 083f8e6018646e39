/*
 * Ties a check box to the PC_DPM_STATUS1_FRTRCLMODE state entry: Update loads it from the parent
 * view model's MasterKey into IsChecked, and SetValue writes a value derived from IsChecked into a
 * given model.
 */
using MMS_Master.Pages.eDPM.Common;
using SharedEnums;
using System;

namespace MMS_Master.Pages.eDPM.EDPM.Transform
{
    public class FrBkgdColorChkBox : eDPMChkBoxBaseModel
    {
        public string Name { get; private set; }

        public FrBkgdColorChkBox(string name, eDPMTransform_ViewModel parent)
        {
            Name = name;
            // Update reads MasterKey through this parent.
            this.parent = parent;
        }

        public override void SetValue(eDPMBusCommonModel model)
        {
            model.State[E_PID.PC_DPM_STATUS1_FRTRCLMODE].Property = !IsChecked;
        }

        public override void Update()
        {
            // With no MasterKey or a null entry, IsChecked keeps its previous value.
            if (parent.MasterKey != null && parent.MasterKey.State[E_PID.PC_DPM_STATUS1_FRTRCLMODE].Property != null)
            {
                IsChecked = Convert.ToBoolean(parent.MasterKey.State[E_PID.PC_DPM_STATUS1_FRTRCLMODE].Property);
            }
        }
    }
}
