/*
 * Wires the aux bus page to the device model. Resubscribe attaches a handler to each value the
 * page follows: for each aux bus source, its state, YUV and RGB correction values, auto transition
 * state and clip store selects, plus frame-wide preview, surface and rate values. No handler looks
 * at which value changed. Each one queues a UIUpdater message built by the factory, either for the
 * aux bus source selected at that moment or for a fixed color group. List selection and color
 * clicks also go through the queue instead of writing to the view model. CleanUpResources detaches
 * what Resubscribe attached, so the two calls alternate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Devices;
using LogNut;
using MMS_Master.ViewModels.SourceOps;
using SharedEnums;
using UIShared.UIUpdate;
using AuxSource = Devices.AuxBus.AuxSource;
using AuxVVK = Devices.AuxBus.AuxVVK;

namespace MMS_Master.Pages.SourceOps
{
	/// <summary>
	/// Interaction logic for SourceOpsAuxBus.xaml: the aux buses, their source and YUV/RGB
	/// correction. The shared SourceOpsAuxBusVM holds the state; device changes reach it through
	/// the UIUpdater queue.
	/// </summary>
	public partial class SourceOpsAuxBus : PageBase
	{
		private SrcOpsAuxBusUpdateUIMessageFactory _uiUpdateMessageFactory = new SrcOpsAuxBusUpdateUIMessageFactory();
		/// <summary>
		/// Held so CleanUpResources passes the same list-ready handlers that Resubscribe attached.
		/// </summary>
		private EventHandler logicalSourcesHandler;
		private EventHandler softwareOptionsHandler;
		/// <summary>
		/// Each followed device value paired with its handler, as DeviceSubscriptions built it;
		/// null after CleanUpResources.
		/// </summary>
		private List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>> subscriptions;

		public SourceOpsAuxBus()
		{
			try
			{
				// PageModel is set before InitializeComponent. Source_List is handed to the view
				// model only after it, because InitializeComponent is what assigns the named XAML
				// controls.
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

		public SourceOpsAuxBusVM ViewModel
		{
			get { return SourceOpsAuxBusVM.Instance; }
		}

		#region Subscriptions
		public override void Resubscribe()
		{
			try
			{
				// This replaces the stored list, and CleanUpResources detaches only the latest
				// one, so each Resubscribe is meant to be followed by one cleanup before the next.
				subscriptions = DeviceSubscriptions();
				foreach (var subscription in subscriptions)
				{
					subscription.Key.PropertyChanged += subscription.Value;
				}
				logicalSourcesHandler = new EventHandler(OnLogicalSourcesListReady);
				SubscribeToLogicalSources(logicalSourcesHandler);
				softwareOptionsHandler = new EventHandler(OnSoftwareOptionsListReady);
				SystemResources.Frame.ListCollection.SoftwareOptions.ListReady += softwareOptionsHandler;
				SubscribeToSystemModel();

				// Both list-ready handlers are called once directly, with a null sender, so their
				// refreshes are queued now instead of waiting for the next ListReady. The current
				// selection is then queued as if it had just been picked.
				OnLogicalSourcesListReady(null, EventArgs.Empty);
				OnSoftwareOptionsListReady(null, EventArgs.Empty);
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateSelectedAuxBusSrcMessage(this, ViewModel.SelectedAuxBusSource));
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
				// Null when no Resubscribe has run since the last cleanup, so a repeated cleanup
				// skips the detach loop.
				if (subscriptions != null)
				{
					foreach (var subscription in subscriptions)
					{
						subscription.Key.PropertyChanged -= subscription.Value;
					}
					subscriptions = null;
				}
				UnsubscribeFromLogicalSources(logicalSourcesHandler);
				SystemResources.Frame.ListCollection.SoftwareOptions.ListReady -= softwareOptionsHandler;
				UnsubscribeToSystemModel();
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Every device value the page follows, with the handler that queues its update.
		/// </summary>
		private List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>> DeviceSubscriptions()
		{
			var list = new List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>>();
			// Keeps only values that implement INotifyPropertyChanged; any other IProperty, or a
			// null one, is left out without an error and never triggers a refresh.
			Action<IProperty, PropertyChangedEventHandler> add = (property, handler) =>
			{
				INotifyPropertyChanged notifier = property as INotifyPropertyChanged;
				if (notifier != null)
				{
					list.Add(new KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>(notifier, handler));
				}
			};

			// The aux source's position in the loop also picks its VVK and its channel in each
			// clip store group. Example: with 4 sources and 2 VVKs, sources 0 and 1 get correction
			// handlers, while sources 2 and 3 get only their source values.
			int index = 0;
			foreach (AuxSource source in SystemResources.Frame.AuxBus.Sources)
			{
				foreach (IProperty property in new IProperty[] { source.AuxBusIsPair, source.AuxBusIsVideoKey, source.Near, source.AuxName,
					source.AuxYUVOnState, source.AuxRedOnState, source.AuxBlueOnState, source.AuxGreenOnState })
				{
					add(property, OnUpdateAuxBusSource);
				}

				if (index < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
				{
					AuxVVK auxVVK = SystemResources.Frame.AuxBus.AuxBusesVVK[index];
					foreach (IProperty property in new IProperty[] { auxVVK.YUVCorrection.CbGain, auxVVK.YUVCorrection.CbOffset,
						auxVVK.YUVCorrection.CrGain, auxVVK.YUVCorrection.CrOffset, auxVVK.YUVCorrection.ChromaGain,
						auxVVK.YUVCorrection.LumaGain, auxVVK.YUVCorrection.LumaOffset, auxVVK.YUVCorrection.HueRotateAngle,
						auxVVK.YUVCorrection.On })
					{
						add(property, OnUpdateAuxVVK);
					}
					foreach (IProperty property in new IProperty[] { auxVVK.RGBCorrection.Red.Black, auxVVK.RGBCorrection.Red.White,
						auxVVK.RGBCorrection.Red.Gain, auxVVK.RGBCorrection.Red.Gamma, auxVVK.RGBCorrection.Red.Lift, auxVVK.RGBCorrection.Red.On })
					{
						add(property, OnUpdateRedCorrector);
					}
					foreach (IProperty property in new IProperty[] { auxVVK.RGBCorrection.Green.Black, auxVVK.RGBCorrection.Green.White,
						auxVVK.RGBCorrection.Green.Gain, auxVVK.RGBCorrection.Green.Gamma, auxVVK.RGBCorrection.Green.Lift, auxVVK.RGBCorrection.Green.On })
					{
						add(property, OnUpdateGreenCorrector);
					}
					foreach (IProperty property in new IProperty[] { auxVVK.RGBCorrection.Blue.Black, auxVVK.RGBCorrection.Blue.White,
						auxVVK.RGBCorrection.Blue.Gain, auxVVK.RGBCorrection.Blue.Gamma, auxVVK.RGBCorrection.Blue.Lift, auxVVK.RGBCorrection.Blue.On })
					{
						add(property, OnUpdateBlueCorrector);
					}
					add(auxVVK.State[E_PID.AutoTransitionOn], OnUpdateAuxTransState);
				}

				// Each clip store group is indexed by aux bus; a group shorter than the index adds
				// nothing, and every channel at the index is followed.
				foreach (var channels in SystemResources.Frame.AuxClipStoreChannel)
				{
					if (index < channels.Count)
					{
						foreach (var channel in channels[index])
						{
							add(channel.AuxClipStoreSelect, OnUpdateAuxClipStore);
						}
					}
				}
				index++;
			}
			// Frame-wide values are added once, after the loop. The suite identity shares the clip
			// store handler, and the video mode shares the rate handler.
			add(SystemResources.Frame.Surface_Global.WhatSuiteAmI, OnUpdateAuxClipStore);
			add(SystemResources.Frame.FileIO.SwitchedPreview, OnUpdateAuxBusSource);
			add(SystemResources.Frame.FileIO.PreviewPrimary, OnUpdateAuxBusSource);
			add(SystemResources.Frame.FileIO.IsPreviewPrimaryActive, OnUpdateAuxBusSource);
			add(SystemResources.Frame.Surface.ColorCorrectorMode, OnUpdateSurface);
			add(SystemResources.Frame.Surface.ChangesApplyRed, OnUpdateSurface);
			add(SystemResources.Frame.Surface.ChangesApplyGreen, OnUpdateSurface);
			add(SystemResources.Frame.Surface.ChangesApplyBlue, OnUpdateSurface);
			add(SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate, OnUpdateAuxTransRate);
			add(SystemResources.Frame.SystemConfig.FrameVideoMode, OnUpdateAuxTransRate);
			return list;
		}
		#endregion

		#region Signal handlers
		/// <summary>
		/// Each handler reads the selection when its event fires, so a change on an unselected bus
		/// still queues a refresh of the selected one.
		/// </summary>
		private void OnUpdateAuxBusSource(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateAuxBusSourceMessage(this, ViewModel.SelectedAuxBusSource));
		}

		private void OnUpdateAuxVVK(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateAuxVVKMessage(this, ViewModel.SelectedAuxBusSource));
		}

		/// <summary>
		/// The three corrector handlers differ only in the color group, passed as an int in place
		/// of the selected source.
		/// </summary>
		private void OnUpdateRedCorrector(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateRGBMessage(this, (int)E_ColorCorrectorPropertyGroup.kRed));
		}

		private void OnUpdateGreenCorrector(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateRGBMessage(this, (int)E_ColorCorrectorPropertyGroup.kGreen));
		}

		private void OnUpdateBlueCorrector(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateRGBMessage(this, (int)E_ColorCorrectorPropertyGroup.kBlue));
		}

		private void OnUpdateAuxClipStore(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateAuxClipStoreMessage(this, ViewModel.SelectedAuxBusSource));
		}

		private void OnUpdateSurface(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateSurfaceMessage(this, ViewModel.SelectedAuxBusSource));
		}

		private void OnUpdateAuxTransRate(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateAuxTransRateMessage(this, ViewModel.SelectedAuxBusSource));
		}

		private void OnUpdateAuxTransState(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateAuxTransStateMessage(this, ViewModel.SelectedAuxBusSource));
		}

		private void OnLogicalSourcesListReady(object sender, EventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateLogicalSourceMessage(this, ViewModel.SelectedAuxBusSource));
		}

		private void OnSoftwareOptionsListReady(object sender, EventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateSoftwareOptionsListMessage(this));
		}
		#endregion

		#region UI handlers
		private void OnAuxBusSourceSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// SelectedIndex is -1 when the list has no selection; that case, and reselecting the
			// current source, queue nothing. The new index goes only into the message and is not
			// written to the view model here.
			int index = (sender as ListBox).SelectedIndex;
			if (index >= 0 && index != ViewModel.SelectedAuxBusSource)
			{
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateSelectedAuxBusSrcMessage(this, index));
			}
		}

		private void OnRGBCorrectorColorClick(object sender, RoutedEventArgs e)
		{
			// The color group comes from the Tag of the clicked element.
			int color = Convert.ToInt32((sender as FrameworkElement).Tag);
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateRGBCorrectorColorMessage(this, color));
		}
		#endregion
	}
}
