/*
 * Binds one button slot of a remote aux panel map to the source ID stored at shift level 1:
 * SetValue writes it into the frame and Update reads it back, refreshing the shift name and, when
 * this slot is checked, the parent's selected logical ID.
 */
using System;
using Devices;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
	public class AuxShiftModel : ShiftModel
	{
		public AuxShiftModel(int index, EngAuxButtonMap_ViewModel parent)
		{
			this.Index = index;
			// Only slots 0 to 31 can be edited; slots 32 and above are built but stay disabled.
			this.IsEnabled = (index < 32);
			this.parent = parent;
			this.parent.PropertyChanged += OnParentPropertyChanged;
		}

		public override void SetValue(int auxIndex, short val)
		{
			// This is 0 based index
			SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps[auxIndex].ButtonMaps[Index].ShiftLevels[1].ButtonSourceID.Property = val;
		}

		public override void Update(int auxIndex)
		{
			if (SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps[auxIndex].ButtonMaps[Index].ShiftLevels[1].ButtonSourceID.Property != null)
			{
				this.ShiftID = Convert.ToInt16(SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps[auxIndex].ButtonMaps[Index].ShiftLevels[1].ButtonSourceID.Property);
				this.UpdateShiftName();
				// Only the checked slot pushes its refreshed ID to the parent, so the parent's
				// selection follows the stored value.
				if (this.IsChecked)
				{
					this.parent.SelectedLogicalID = this.ShiftID;
				}
			}
		}
	}
}
