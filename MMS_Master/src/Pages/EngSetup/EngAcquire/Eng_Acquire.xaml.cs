/*
 * Hosts the Acquire Resources page: one tab per area model of Eng_Acquire_ViewModel, with two
 * grids whose content is swapped by two content managers keyed by the area type. The model, the
 * managers and the subscriptions are built on the first load only. Selecting a tab shows that
 * area's logical and physical views, with the area model as their view model. Resubscribe and
 * CleanUpResources pair the page's system-model subscription with the model's own, and do only the
 * base work until the model exists.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LogNut;
using UIShared.ContentManager;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
	/// <summary>
	/// Engineering acquire page: a tab per acquire area; the selected area's logical and physical
	/// resource views are shown side by side with the area as their view model.
	/// </summary>
	public partial class Eng_Acquire : PageBase
	{
		private ContentManager<EngAcquireArea, ILogicalResourceContent> logicalContentManager;

		private ContentManager<EngAcquireArea, IPhysicalResourceContent> physicalContentManager;

		private Eng_Acquire_ViewModel viewModel;

		public Eng_Acquire()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// The model and the views are built once, when the page is first loaded.
		/// </summary>
		protected override void OnLoaded(object sender, RoutedEventArgs e)
		{
			base.OnLoaded(sender, e);
			// A later load, such as returning to the page, keeps the existing model, views and
			// selected tab.
			if (viewModel != null)
			{
				return;
			}
			try
			{
				// The managers must exist before the first tab is selected below, since
				// OnTabSelectionChanged does nothing while logicalContentManager is null.
				InitializeContentManagers();
				viewModel = new Eng_Acquire_ViewModel();
				DataContext = viewModel;
				// Called only after viewModel is set, because Resubscribe skips its subscriptions
				// while viewModel is null.
				Resubscribe();
				// Selecting the first area raises OnTabSelectionChanged, which shows its views;
				// with no areas, nothing is selected.
				tabControl.SelectedItem = viewModel.Areas.FirstOrDefault();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void InitializeContentManagers()
		{
			logicalContentManager = new ContentManager<EngAcquireArea, ILogicalResourceContent>(logicalResourcesGrid.Children);
			logicalContentManager.Add(EngAcquireArea.EffectsStoresViewers, new EngAcquire_EffectsStoresViewers_LogicalResources());
			logicalContentManager.Add(EngAcquireArea.ImageStore, new EngAcquire_ImageStore_LogicalResources());
			logicalContentManager.Add(EngAcquireArea.PBusControl, new EngAcquire_PBus_LogicalResources());
			logicalContentManager.Add(EngAcquireArea.ExternalDevices, new EngAcquire_DevicesPBus_LogicalResources());
			logicalContentManager.Add(EngAcquireArea.RouterDestinations, new EngAcquire_Router_LogicalResources());
			logicalContentManager.Add(EngAcquireArea.GPIOutput, new EngAcquire_GPIOutput_LogicalResources());

			physicalContentManager = new ContentManager<EngAcquireArea, IPhysicalResourceContent>(physicalResourcesGrid.Children);
			physicalContentManager.Add(EngAcquireArea.EffectsStoresViewers, new EngAcquire_EffectsStoresViewers_PhysicalResources());
			physicalContentManager.Add(EngAcquireArea.ImageStore, new EngAcquire_ImageStore_PhysicalResources());
			physicalContentManager.Add(EngAcquireArea.PBusControl, new EngAcquire_PBus_PhysicalResources());
			physicalContentManager.Add(EngAcquireArea.ExternalDevices, new EngAcquire_DevicesPBus_PhysicalResources());
			// CameraControl is registered with the physical manager only.
			physicalContentManager.Add(EngAcquireArea.CameraControl, new EngAcquire_Camera_PhysicalResources());
			physicalContentManager.Add(EngAcquireArea.RouterDestinations, new EngAcquire_Router_PhysicalResources());
			physicalContentManager.Add(EngAcquireArea.GPIOutput, new EngAcquire_GPIOutput_PhysicalResources());
		}

		private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			EngAcquireAreaViewModel area = tabControl.SelectedItem as EngAcquireAreaViewModel;
			// Checking the logical manager covers both, because InitializeContentManagers creates
			// them together.
			if (area != null && logicalContentManager != null)
			{
				logicalContentManager.Show(area.AreaType, area);
				physicalContentManager.Show(area.AreaType, area);
			}
		}

		public override PageModelBase PageModel
		{
			get { return viewModel; }
			// The value must be an Eng_Acquire_ViewModel; any other type throws
			// InvalidCastException.
			protected set { viewModel = (Eng_Acquire_ViewModel)value; }
		}

		public override void Resubscribe()
		{
			if (viewModel != null)
			{
				SubscribeToSystemModel();
				viewModel.Subscribe();
			}
			base.Resubscribe();
		}

		public override void CleanUpResources()
		{
			if (viewModel != null)
			{
				UnsubscribeToSystemModel();
				viewModel.Unsubscribe();
			}
			base.CleanUpResources();
		}
	}
}
