using System;
using System.Windows.Controls;

using LogNut;
using MMS_Master.Localization;
using MMS_Master.ViewModels.Device;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.DevicePages
{
	/// <summary>
	/// Interaction logic for Devices_EventList.xaml: the event list and clips of the selected
	/// external device. The shared Devices_EventListVM does the work and reaches the page's lists
	/// and buttons through Instance.
	/// </summary>
	public partial class Devices_EventList : PageBase
	{
		private static Devices_EventList instance;
		private DeviceEventListUpdateUIMessageFactory _uiUpdateMessageFactory = new DeviceEventListUpdateUIMessageFactory();

		public Devices_EventList()
		{
			try
			{
				instance = this;
				PageModel = ViewModel;
				InitializeComponent();
				// LoadUnloadList loads when the pressed button's Value is this text, else unloads.
				LoadList_Button.Value = LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/Devices/EventList/LoadList");
				LoadEvent_Button.Value = LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/Devices/EventList/LoadEvent");
				DataContext = ViewModel;
				Resubscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public static Devices_EventList Instance
		{
			get { return instance; }
		}

		public Devices_EventListVM ViewModel
		{
			get { return Devices_EventListVM.Instance; }
		}

		public override void Resubscribe()
		{
			try
			{
				ViewModel.Subscribe();
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateDevicesMessage(this));
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateClipBrowserListMessage(this, ClipsList, EventThumbnailList));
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
				ViewModel.Unsubscribe();
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Scrolls the list so that the item at index is shown.
		/// </summary>
		public void BringLineIntoView(ItemsControl list, int index)
		{
			if (list == null || index < 0 || index >= list.Items.Count)
			{
				return;
			}
			ListBox listBox = list as ListBox;
			if (listBox != null)
			{
				listBox.ScrollIntoView(listBox.Items[index]);
			}
		}
	}
}
