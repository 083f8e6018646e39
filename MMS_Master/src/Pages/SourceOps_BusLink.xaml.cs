/*
 * Keeps the bus link page in step with the device model. Resubscribe hooks the enable state of
 * each ME, each keyer's avatar, the first eDPM's enable state, each aux bus link name, and the
 * logical source and bus linking lists. Each hook queues a UIUpdater message from the factory.
 * CleanUpResources undoes each hook by walking the same collections, so the two calls alternate.
 */
using System;
using System.ComponentModel;

using Devices;
using LogNut;
using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Interaction logic for SourceOps_BusLink.xaml: the buses that can be linked (aux, ME
	/// backgrounds and keyers, eDPM channels) and the stored bus links. The shared
	/// MultipleBusLinkModel holds the state; device changes reach it through the UIUpdater queue.
	/// </summary>
	public partial class SourceOps_BusLink : PageBase
	{
		private SourceOpsBusLinkUIUpdateMessageFactory _uiUpdateMessageFactory = new SourceOpsBusLinkUIUpdateMessageFactory();
		/// <summary>
		/// Held so CleanUpResources removes the same list-ready handlers that Resubscribe attached.
		/// </summary>
		private EventHandler logicalSourcesHandler;
		private EventHandler busLinkingListHandler;

		public SourceOps_BusLink()
		{
			try
			{
				PageModel = ViewModel;
				InitializeComponent();
				DataContext = ViewModel;
				ViewModel.SourceListInstance = this.Source_List;
				Resubscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public MultipleBusLinkModel ViewModel
		{
			get { return MultipleBusLinkModel.Instance; }
		}

		public override void Resubscribe()
		{
			try
			{
				foreach (MixEffectBase me in SystemResources.Frame.ME)
				{
					(me.IsEnabled as INotifyPropertyChanged).PropertyChanged += OnMEEnabledChanged;
					// Keyer avatar changes use the ME handler as well, so a keyer change queues
					// the same ME enabled message.
					foreach (KeyerBase keyer in me.Keyers)
					{
						(keyer.KeyerAvatar as INotifyPropertyChanged).PropertyChanged += OnMEEnabledChanged;
					}
				}
				// Only the first eDPM is followed; the count check skips frames that have none.
				if (SystemResources.Frame.EDPM.Count > 0)
				{
					(SystemResources.Frame.EDPM[0].IsEnabled as INotifyPropertyChanged).PropertyChanged += OnEDPMEnabledChanged;
				}
				foreach (var auxName in SystemResources.Frame.MultipleBusLink.AuxBusLinkName)
				{
					(auxName.AuxBusName as INotifyPropertyChanged).PropertyChanged += OnAuxNameChanged;
				}
				logicalSourcesHandler = new EventHandler(OnLogicalSourcesListReady);
				SubscribeToLogicalSources(logicalSourcesHandler);
				busLinkingListHandler = new EventHandler(OnBusLinkingListReady);
				SystemResources.Frame.MultipleBusLink.MultipleBusLinkingList.ListReady += busLinkingListHandler;

				// All five messages are queued once here, so the page shows the current state
				// without waiting for a change. The logical source message carries the selection
				// as it is now.
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateMEEnabledUIMessage(this));
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateEDPMEnabledUIMessage(this));
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateAuxNameUIMessage(this));
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateLogicalSourceMessage(this, ViewModel.SelectedLogicalSrc));
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMultipleBusLinkingListMessage(this));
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
				// Detaches only from items still present in these collections, so they must hold
				// what Resubscribe walked.
				foreach (MixEffectBase me in SystemResources.Frame.ME)
				{
					(me.IsEnabled as INotifyPropertyChanged).PropertyChanged -= OnMEEnabledChanged;
					foreach (KeyerBase keyer in me.Keyers)
					{
						(keyer.KeyerAvatar as INotifyPropertyChanged).PropertyChanged -= OnMEEnabledChanged;
					}
				}
				if (SystemResources.Frame.EDPM.Count > 0)
				{
					(SystemResources.Frame.EDPM[0].IsEnabled as INotifyPropertyChanged).PropertyChanged -= OnEDPMEnabledChanged;
				}
				foreach (var auxName in SystemResources.Frame.MultipleBusLink.AuxBusLinkName)
				{
					(auxName.AuxBusName as INotifyPropertyChanged).PropertyChanged -= OnAuxNameChanged;
				}
				UnsubscribeFromLogicalSources(logicalSourcesHandler);
				SystemResources.Frame.MultipleBusLink.MultipleBusLinkingList.ListReady -= busLinkingListHandler;
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// None of the handlers looks at sender or arguments; each queues the full message for its
		/// group, rebuilt from the current state.
		/// </summary>
		private void OnMEEnabledChanged(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateMEEnabledUIMessage(this));
		}

		private void OnEDPMEnabledChanged(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateEDPMEnabledUIMessage(this));
		}

		private void OnAuxNameChanged(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateAuxNameUIMessage(this));
		}

		private void OnLogicalSourcesListReady(object sender, EventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateLogicalSourceMessage(this, ViewModel.SelectedLogicalSrc));
		}

		private void OnBusLinkingListReady(object sender, EventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMultipleBusLinkingListMessage(this));
		}
	}
}
