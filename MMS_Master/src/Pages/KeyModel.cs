using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Devices;
using Logger = System.Diagnostics.Trace;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Menu entry for one keyer. It is hidden when the selected ME has fewer keyers than its
	/// position.
	/// </summary>
	public class KeyModel : UIShared.ViewModel.ModelBase
	{
		private MEMode_ViewModel parent;
		public KeyModel(int index, MEMode_ViewModel parent)
		{
			KeyIndex = index;
			//Changes to have keys such as Key1, numbering starting from 1 instead of 0
			NameDisplay = "Key " + (index + 1);
			this.parent = parent;
			// It stays Visible until the first SelectedME change, because visibility is only
			// recomputed then.
			parent.PropertyChanged += OnParentPropertyChanged;
		}

		/// <summary>
		/// Index value representation of this
		/// </summary>
		public int KeyIndex { get; private set; }	

		private string nameDisplay = string.Empty;
		public string NameDisplay
		{
			get { return nameDisplay; }
			set
			{
				if (nameDisplay != value)
				{
					nameDisplay = value;
					OnPropertyChanged("NameDisplay");
				}
			}
		}

		private bool isEnabled = false;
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

		private bool isChecked = false;
		
		/// <summary>
		/// Only the radio button UI will check for this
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

		private Visibility _uiVisibility = Visibility.Visible;
		public Visibility UIVisibility
		{
			get { return _uiVisibility; }
			set
			{
				if (_uiVisibility != value)
				{
					_uiVisibility = value;
					OnPropertyChanged("UIVisibility");
				}
			}
		}

		/// <summary>
		/// This is to handle parent property changed to update this instance's UIVisibility
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Hidden keeps the slot's layout space, so the remaining keys do not shift. For
			// example, with 2 keyers, indexes 0 and 1 show and index 2 is hidden.
			if (e.PropertyName.Equals("SelectedME"))
			{
				// Keyer index is 0-based so it must be smaller than the keyer count
				UIVisibility = KeyIndex < SystemResources.Frame.ME[parent.SelectedME].Keyers.Count ?
					Visibility.Visible : Visibility.Hidden;
			}
		}
	}
}
