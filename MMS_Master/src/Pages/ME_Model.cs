using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Devices;
using Logger = System.Diagnostics.Trace;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Menu entry for one ME bank. Its checked state follows the parent's SelectedME, and its
	/// enabled state is set from outside.
	/// </summary>
	public class ME_Model : UIShared.ViewModel.ModelBase
	{
		private MEMode_ViewModel parent;
		public ME_Model(int index, MEMode_ViewModel parent)
		{
			MEIndex = index;
			DisplayedIndex = index + 1;
			this.parent = parent;
			// The parent's event now holds this item, so the item lives as long as the parent
			// does.
			parent.PropertyChanged += OnParentPropertyChanged;
			// Only the first ME starts checked. After that, only a SelectedME change from the
			// parent moves the check.
			IsChecked = index == 0;
		}

		/// <summary>
		/// Index value representation of this
		/// </summary>
		public int MEIndex { get; private set; }

		/// <summary>
		/// Displayed value of MEIndex. It is plus 1 because
		/// the actual array index starts at 0 but the user will want to use it as starting from 1
		/// </summary>
		public int DisplayedIndex { get; private set; }

		private string name = string.Empty;		
		public string Name			
		{
			get { return name; }
			set
			{
				if (name != value)
				{
					name = value;
					OnPropertyChanged("Name");
				}					
			}
		}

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
			if(e.PropertyName.Equals("SelectedME"))
				IsChecked = MEIndex == parent.SelectedME;
		}

		private bool isChecked = false;
		public bool IsChecked
		{
			get { return isChecked; }
			// Private so that the check can only come from the parent's selection.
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
