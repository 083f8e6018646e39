/*
 * Bindable row models for an IO configuration view: FlowModel carries one flow's display data and
 * status, and SourceModel carries one source's. Each subscribes to its parent view model's
 * PropertyChanged in its constructor and recomputes its own IsChecked when the parent's selection
 * changes, so check marks follow the parent without the view setting them. Every setter returns
 * early on an unchanged value and raises notification only on a real change, and several string
 * setters store "---" in place of an empty string. FlowModel also derives a status brush from
 * IsAvailable and IsValid, and compares itself field by field with a FlowItem.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using SharedEnums;
using UIShared.ViewModel;
using CplClient;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
	public class FlowModel : ModelBase
	{
		#region --- Variables ---
		private MochaIOConfigVM parent;
		private bool isAssigned = false;
		private bool isAvailable = false;
		private bool isValid = false;
		private bool isFixedSrc = false;
		private UInt16 input = 0;
		private string inputStr = "---";
		private string identifier = string.Empty;
		private string fabricId = string.Empty;
		private string name = string.Empty;
		private string alias = string.Empty;
		private string systemName = string.Empty;
		private Brush statusFillColor = Brushes.Gray;
		private bool isChecked = false;
		private bool _isEnabled = true;
		#endregion

		#region --- Constructor ---
		/// <summary>
		/// The parent must be non-null because the constructor subscribes to it at once. IsChecked
		/// starts from the parent's current SelectedFlow. UpdateStatusIndicator then runs with both
		/// flags false, so the brush starts Red rather than the Gray field default.
		/// </summary>
		public FlowModel(int index, int displayIndex, MochaIOConfigVM parent)
		{
			this.FlowItemIndex = index;
			this.DisplayedIndex = displayIndex;
			this.parent = parent;
			DID = (E_DID)0x62000000;

			this.parent.PropertyChanged += this.OnParentPropertyChanged;
			this.IsChecked = this.FlowItemIndex == this.parent.SelectedFlow;
			this.UpdateStatusIndicator();
		}
		#endregion

		#region --- Properties ---
		public E_DID DID { get; set; }
		public UInt32 ItemHandle { get; set; }
		public int FlowItemIndex { get; set; }
		public int DisplayedIndex { get; set; }
		#endregion

		#region --- Event Handlers ---
		/// <summary>
		/// A SelectedFlow change checks the row whose index matches. A SelectedSource or "Locals"
		/// change adds a condition: for example, with SelectedFlow 3, row 3 stays checked only if
		/// the parent reports the selected source as a flow input or edit mode is checked, and
		/// otherwise it is unchecked.
		/// </summary>
		private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals(nameof(this.parent.SelectedFlow), StringComparison.Ordinal))
			{
				this.IsChecked = this.FlowItemIndex == this.parent.SelectedFlow;
			}
			else if (e.PropertyName.Equals(nameof(this.parent.SelectedSource), StringComparison.Ordinal) ||
			         e.PropertyName.Equals("Locals", StringComparison.Ordinal))
			{
				this.IsChecked = (this.FlowItemIndex == this.parent.SelectedFlow) &&
				                 (this.parent.IsSelectedSourceFlowInput() || this.parent.IsCheckedEditMode);
			}
		}
		#endregion

		#region --- Model Properties ---
		public bool IsAssigned
		{
			get { return this.isAssigned; }
			set
			{
				if (this.isAssigned == value)
					return;

				this.isAssigned = value;
				OnPropertyChanged(nameof(this.IsAssigned));
			}
		}

		public bool IsAvailable
		{
			get { return this.isAvailable; }
			set
			{
				if (this.isAvailable == value)
					return;

				this.isAvailable = value;
				OnPropertyChanged(nameof(this.IsAvailable));
				this.UpdateStatusIndicator();
			}
		}

		public bool IsValid
		{
			get { return this.isValid; }
			set
			{
				if (this.isValid == value)
					return;

				this.isValid = value;
				OnPropertyChanged(nameof(this.IsValid));
				this.UpdateStatusIndicator();
			}
		}

		public bool IsFixedSrc
		{
			get { return this.isFixedSrc; }
			set
			{
				if (this.isFixedSrc == value)
					return;

				this.isFixedSrc = value;
				OnPropertyChanged(nameof(this.IsFixedSrc));
			}
		}

		/// <summary>
		/// A zero input is shown as "---" and any other value as its decimal text, so 12 gives
		/// "12". InputStr is updated, with its own notification, before Input's notification is
		/// raised.
		/// </summary>
		public UInt16 Input
		{
			get { return this.input; }
			set
			{
				if (this.input == value)
					return;

				string str = "---";
				this.input = value;
				if (this.input != 0)
					str = this.input.ToString();
				this.InputStr = str;
				OnPropertyChanged(nameof(this.Input));
			}
		}

		public string InputStr
		{
			get { return this.inputStr; }
			set
			{
				if (this.inputStr == value)
					return;

				// An empty string is stored as "---", while null is stored as given.
				this.inputStr = (value == "" ? "---" : value);
				OnPropertyChanged(nameof(this.InputStr));
			}
		}

		public string Identifier
		{
			get { return this.identifier; }
			set
			{
				if (this.identifier == value)
					return;

				this.identifier = value;
				OnPropertyChanged(nameof(this.Identifier));
			}
		}

		public string FabricId
		{
			get { return this.fabricId; }
			set
			{
				if (this.fabricId == value)
					return;

				this.fabricId = value;
				OnPropertyChanged(nameof(this.FabricId));
			}
		}

		public string Name
		{
			get { return this.name; }
			set
			{
				if (this.name == value)
					return;

				this.name = value;
				OnPropertyChanged(nameof(this.Name));
			}
		}

		public string Alias
		{
			get { return this.alias; }
			set
			{
				if (this.alias == value)
					return;

				this.alias = value;
				OnPropertyChanged(nameof(this.Alias));
			}
		}

		/// <summary>
		/// The field starts as string.Empty, so the getter returns "" until a value is first
		/// assigned. After that, an empty assignment becomes "---".
		/// </summary>
		public string SystemName
		{
			get { return this.systemName; }
			set
			{
				if (this.systemName == value)
					return;

				this.systemName = (value == "" ? "---" : value);
				OnPropertyChanged(nameof(this.SystemName));
			}
		}

		public Brush StatusFillColor
		{
			get { return this.statusFillColor; }
			set
			{
				if (this.statusFillColor == value)
					return;

				this.statusFillColor = value;
				OnPropertyChanged(nameof(this.StatusFillColor));
			}
		}

		/// <summary>
		/// The setter is private: only the constructor and the parent-change handler drive this
		/// flag.
		/// </summary>
		public bool IsChecked
		{
			get { return this.isChecked; }
			private set
			{
				if (this.isChecked == value)
					return;

				this.isChecked = value;
				OnPropertyChanged(nameof(this.IsChecked));
			}
		}

		public bool IsEnabled
		{
			get { return this._isEnabled; }
			set
			{
				if (this._isEnabled == value)
					return;

				this._isEnabled = value;
				OnPropertyChanged(nameof(IsEnabled));
			}
		}

		#endregion

		#region --- Methods ---
		/// <summary>
		/// Green needs both IsAvailable and IsValid. Valid but unavailable gives Orange. Not valid
		/// gives Red whatever the availability is. The constructor and the IsAvailable and IsValid
		/// setters call this, so the brush stays in step with both flags.
		/// </summary>
		private void UpdateStatusIndicator()
		{
			if (this.IsAvailable && this.IsValid)
				this.StatusFillColor = Brushes.Green;
			else
			{
				if (this.IsValid)
					this.StatusFillColor = new SolidColorBrush(Colors.Orange);
				else
					this.StatusFillColor = Brushes.Red;
			}
		}

		/// <summary>
		/// Compares the ten data fields shown. DID, ItemHandle, the indices, IsChecked, IsEnabled
		/// and StatusFillColor are not part of the comparison. A null flowItem throws on the first
		/// member access.
		/// </summary>
		public bool IsEqual(FlowItem flowItem)
		{
			return (this.Alias == flowItem.Alias &&
					 this.Name == flowItem.Name &&
					 this.SystemName == flowItem.SystemName &&
					 this.Input == flowItem.Input &&
					 this.Identifier == flowItem.Identifier &&
					 this.FabricId == flowItem.FabricId &&
					 this.IsAssigned == flowItem.IsAssigned &&
					 this.IsAvailable == flowItem.IsAvailable &&
					 this.IsValid == flowItem.IsValid &&
			        this.IsFixedSrc == flowItem.IsFixedSrc);
		}

		public bool IsNotEqual(FlowItem flowItem)
		{
			return !IsEqual(flowItem);
		}
		#endregion
	}

	public class SourceModel : ModelBase
	{
		#region --- Variables ---
		private MochaIOConfigVM parent;
		private UInt16 source;
		private string name = string.Empty;
		private string systemName = string.Empty;
		private bool isChecked = false;
		private bool _isEnabled = true;
		#endregion

		#region --- Constructor ---
		/// <summary>
		/// Unlike FlowModel, the initial check state does not read the parent: only index 0 starts
		/// checked. It is corrected from SelectedSource only after the parent next raises that
		/// property change.
		/// </summary>
		public SourceModel(int index, int displayIndex, MochaIOConfigVM parent)
		{
			this.SourceItemIndex = index;
			this.DisplayedIndex = displayIndex;
			this.parent = parent;
			DID = (E_DID)0x62000000;

			this.parent.PropertyChanged += this.OnParentPropertyChanged;
			this.IsChecked = (index == 0);
		}
		#endregion

		#region --- Properties ---
		public E_DID DID { get; set; }
		public int SourceItemIndex { get; private set; }
		public int DisplayedIndex { get; private set; }
		public UInt32 FlowItemHandle { get; set; }
		#endregion

		#region --- Event Handlers ---
		/// <summary>
		/// Only SelectedSource affects source rows. Changes to SelectedFlow or "Locals" leave
		/// IsChecked as it is.
		/// </summary>
		private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals(nameof(this.parent.SelectedSource), StringComparison.Ordinal))
			{
				this.IsChecked = ((this.SourceItemIndex == this.parent.SelectedSource));
			}
		}
		#endregion

		#region --- Model Properties ---
		public UInt16 Source
		{
			get { return this.source; }
			set
			{
				if (this.source == value)
					return;

				this.source = value;
				OnPropertyChanged(nameof(Source));
			}
		}

		public string Name
		{
			get { return this.name; }
			set
			{
				if (this.name == value)
					return;

				// Unlike FlowModel.Name, which stores any value as given, this setter turns an
				// empty name into "---".
				this.name = (value == "" ? "---" : value);
				OnPropertyChanged(nameof(this.Name));
			}
		}

		public string SystemName
		{
			get { return this.systemName; }
			set
			{
				if (this.systemName == value)
					return;

				this.systemName = (value == "" ? "---" : value);
				OnPropertyChanged(nameof(this.SystemName));
			}
		}

		public bool IsChecked
		{
			get { return this.isChecked; }
			private set
			{
				if (this.isChecked == value)
					return;

				this.isChecked = value;
				OnPropertyChanged(nameof(this.IsChecked));
			}
		}

		public bool IsEnabled
		{
			get { return this._isEnabled; }
			set
			{
				if (this._isEnabled == value)
					return;

				this._isEnabled = value;
				OnPropertyChanged(nameof(IsEnabled));
			}
		}

		#endregion
	}
}
