using System;
using System.ComponentModel;
using System.Windows;
using Devices;
using Logger = System.Diagnostics.Trace;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Mode entry. Its check follows SelectedMode, and modes 3 and 4 are enabled by the selected
	/// ME.
	/// </summary>
	public class ModeModel : UIShared.ViewModel.ModelBase
	{
		private MEMode_ViewModel parent;
		public ModeModel(int index, MEMode_ViewModel parent)
		{
			ModeIndex = index;
			this.parent = parent;
			parent.PropertyChanged += OnParentPropertyChanged;
			// Only mode 0 starts checked.
			IsChecked = index == 0;
		}

		/// <summary>
		/// Index value representation of this
		/// </summary>
		public int ModeIndex { get; private set; }

		private bool isEnabled = true;
		public bool IsEnabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled != value)
				{
					isEnabled = value;
					OnPropertyChanged("IsEnabled");
				}
			}
		}

		/// <summary>
		/// This is to handle parent property changed to update this instance's IsChecked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("SelectedMode"))
			{
				IsChecked = ModeIndex == parent.SelectedMode;
			}

			// Enable/Disable modes based on the selected ME
			if (e.PropertyName.Equals("SelectedME"))
			{
				// Modes 3 and 4 are enabled exclusively of each other. With 4 MEs per frame,
				// SelectedME 2 enables mode 3 and disables mode 4, and SelectedME 5 does the
				// reverse. Other modes keep their enabled state here.
				if (ModeIndex == 3)
				{
					IsEnabled = parent.SelectedME < Frame.Instance.ResourceModel.NumberOfMEPerFrame;
				}
				else if (ModeIndex == 4)
				{
					IsEnabled = parent.SelectedME >= Frame.Instance.ResourceModel.NumberOfMEPerFrame;
				}
			}
		}

		private bool isChecked = false;
		public bool IsChecked
		{
			get { return isChecked; }
			private set
			{
				if (isChecked != value)
				{
					isChecked = value;
					OnPropertyChanged("IsChecked");
				}
			}
		}
	}
}
