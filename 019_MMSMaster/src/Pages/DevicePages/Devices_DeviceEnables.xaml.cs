using System.Windows;
using System.Windows.Controls;
using UIShared.UIUpdate;
using UIShared.Utility;

namespace MMS_Master.Pages.DevicePages
{
	/// <summary>
	/// Update message that passes an editor source index to the target control's view model.
	/// </summary>
	public class UpdateEditorSourcesMessage : UIUpdateMessage<Devices_DeviceEnables>
	{
		private int editorSourceIndex;
		public int EditorSourceIndex
		{
			get { return editorSourceIndex; }
			set { editorSourceIndex = value; }
		}
		public override void UpdateUI()
		{
            TargetControl.ViewModel.UpdateEditorSwitcherSource(EditorSourceIndex);
		}

		/// <summary>
		/// Mixes the index into the base hash so that messages carrying different indexes do not
		/// share a hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ EditorSourceIndex.GetHashCode();
		}
	}


	public class UpdateSelectedEditorSrcIDMessage : UIUpdateMessage<Devices_DeviceEnables>
	{
		private int selectedSrcIDIndex;
		public int SelectedSrcIDIndex
		{
			get { return selectedSrcIDIndex; }
			set { selectedSrcIDIndex = value; }
		}
		public override void UpdateUI()
		{
			TargetControl.ViewModel.UpdateSelectedEditorSrcID(SelectedSrcIDIndex);
		}

		/// <summary>
		/// Mixes the selected index into the base hash, as the editor-source message does.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ SelectedSrcIDIndex.GetHashCode();
		}
	}
}
