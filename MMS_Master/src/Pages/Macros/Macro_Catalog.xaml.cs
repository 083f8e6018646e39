/*
 * Code-behind of the macro catalog page. It turns macro-name readiness and changes to the
 * MacroManager's recorder values into UI update messages and copies the register picked in the
 * list into MacroMgr. The constructor makes the view model both PageModel and DataContext. It then
 * calls Resubscribe, which attaches the handlers and queues an initial items and catalog refresh,
 * and CleanUpResources detaches those handlers again. Refreshes always go through UIUpdater's
 * message queue and never change the controls directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;

using Devices;
using LogNut;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.Macros
{
	/// <summary>
	/// Interaction logic for Macro_Catalog.xaml: the stored macros and the recorder state. The macro
	/// picked in the list becomes the MacroMgr's current macro.
	/// </summary>
	public partial class Macro_Catalog : PageBase
	{
		private MacroCatalogUpdateUIMessageFactory _uiUpdateMessageFactory = new MacroCatalogUpdateUIMessageFactory();
		private MacroCatalog_ViewModel _viewModel = new MacroCatalog_ViewModel();
		/// <summary>
		/// Kept so that CleanUpResources detaches the same delegate that the last Resubscribe
		/// attached, because each Resubscribe creates a new one.
		/// </summary>
		private EventHandler macroNamesHandler;

		public Macro_Catalog()
		{
			try
			{
				PageModel = _viewModel;
				InitializeComponent();
				DataContext = _viewModel;
				Resubscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public MacroCatalog_ViewModel ViewModel
		{
			get { return _viewModel; }
		}

		public override void Resubscribe()
		{
			try
			{
				macroNamesHandler = new EventHandler(OnMacroNamesListReady);
				SubscribeToMacroNames(macroNamesHandler);
				// Each call builds a new array that holds the same four property objects, so the
				// handlers added here are the ones removed in CleanUpResources.
				foreach (INotifyPropertyChanged property in MacroManagerProperties())
				{
					property.PropertyChanged += OnMacroManagerPropertyChanged;
				}
				// The refresh is queued at once so that the page fills without waiting for the
				// first list or property event.
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMacroItemsMessage(this));
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMacroCatalogMessage(this, 0));
				base.Resubscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public override void CleanUpResources()
		{
			try
			{
				// Removes the delegate stored by the most recent Resubscribe.
				UnsubscribeFromMacroNames(macroNamesHandler);
				foreach (INotifyPropertyChanged property in MacroManagerProperties())
				{
					property.PropertyChanged -= OnMacroManagerPropertyChanged;
				}
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// The recorder values UpdateMacroCatalog reads.
		/// </summary>
		private static INotifyPropertyChanged[] MacroManagerProperties()
		{
			return new INotifyPropertyChanged[]
			{
				SystemResources.Frame.MacroManager.EMemEnable as INotifyPropertyChanged,
				SystemResources.Frame.MacroManager.EMemNumber as INotifyPropertyChanged,
				SystemResources.Frame.MacroManager.Status as INotifyPropertyChanged,
				SystemResources.Frame.MacroManager.ResumeRestart as INotifyPropertyChanged
			};
		}

		private void OnMacroNamesListReady(object sender, EventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMacroItemsMessage(this));
		}

		private void OnMacroManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A change to any of the four recorder values queues a full catalog refresh.
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMacroCatalogMessage(this, 0));
		}

		private void OnMacroItemSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var item = ViewModel.MasterRegisterItem;
			// When the selection is missing or disabled, MasterRegisterNumber and MacroMgr keep
			// their previous values.
			if (item != null && item.IsEnabled)
			{
				ViewModel.MasterRegisterNumber = item.RegisterNumber;
				// MacroMgr stores the register number as text.
				MacroMgr.Instance.MacroNum = item.RegisterNumber.ToString();
				MacroMgr.Instance.MacroName = item.RegisterName;
				MacroMgr.Instance.PanelName = item.RegisterPanelName;
				MacroMgr.Instance.MacroComment = item.RegisterComment;
			}
		}
	}
}
