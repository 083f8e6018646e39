/*
 * Keeps ModIOConfigVM in step with the frame values it shows by following their change events and
 * queueing refresh messages on UIUpdater; the handlers never touch the view model themselves.
 * Subscribe attaches one handler per group: the switcher and system config properties, each field
 * of every engineering match and set definition, both fields of each output mapping, and the ready
 * events of two lists. Unsubscribe removes the same set. The isSubscribed flag makes both calls
 * repeatable. outputMappingIndex, filled in Subscribe and cleared in Unsubscribe, turns the object
 * that raised a change into its output mapping position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Devices;
using LogNut;
using MMS_Master.ViewModels.EngSetup;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    /// <summary>
    /// Match definition tab of the video IO page: the modular IO channels of ModIOConfigVM. Every
    /// frame value the view model reads is followed; a change queues the matching update message,
    /// and the view model refreshes when the message runs.
    /// </summary>
    public partial class ModIOConfig : PageBase
    {
        /// <summary>
        /// One factory builds every message this page queues; each message is given this page.
        /// </summary>
        private ModIOUpdateUIMessageFactory uiUpdateMessageFactory = new ModIOUpdateUIMessageFactory();
        /// <summary>
        /// Both the OriginSuite and the OutputName object of a mapping key to that mapping's
        /// position; for example, both fields of OutputMapping[2] map to 2.
        /// </summary>
        private Dictionary<INotifyPropertyChanged, int> outputMappingIndex = new Dictionary<INotifyPropertyChanged, int>();
        /// <summary>
        /// Guards against attaching twice, which would queue each message twice per change.
        /// </summary>
        private bool isSubscribed;

        public ModIOConfig()
        {
            // ViewModel reads DataContext, so the singleton must be set before View is assigned
            // and before InitializeComponent builds the bindings.
            this.DataContext = ModIOConfigVM.Instance;
            ViewModel.View = this;
            InitializeComponent();
        }

        public override PageModelBase PageModel
        {
            // PageModel and ViewModel both read DataContext, so there is a single model; the
            // setter's cast throws for any model that is not a ModIOConfigVM.
            get { return (ModIOConfigVM)this.DataContext; }
            protected set { this.DataContext = (ModIOConfigVM)value; }
        }

        public ModIOConfigVM ViewModel
        {
            get { return (ModIOConfigVM)this.DataContext; }
        }

        public override void Resubscribe()
        {
            try
            {
                ViewModel.Subscribe();
                Subscribe();
                // Values that changed while the page was unsubscribed raised no handler here, so
                // the four updates read the current state once the subscriptions are back.
                ViewModel.UpdateSystemSwitcher();
                ViewModel.UpdateSystemConfig();
                ViewModel.UpdateMatchSetDefScalars();
                ViewModel.UpdateModularBoardStatus();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            // Outside the try, so the base class resubscribes even when a step above throws.
            base.Resubscribe();
        }

        public override void CleanUpResources()
        {
            try
            {
                // Page handlers come off first, the reverse of the Resubscribe order.
                Unsubscribe();
                ViewModel.Unsubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            base.CleanUpResources();
        }

        private void Subscribe()
        {
            // A second call while already subscribed returns at once, so Resubscribe can run
            // repeatedly without doubling the handlers.
            if (isSubscribed) return;
            isSubscribed = true;

            Attach(OnSystemSwitcherChanged, SystemResources.Frame.SystemSwitcher.VideoImageResolution, SystemResources.Frame.SystemSwitcher.VideoFrameRate,
                SystemResources.Frame.SystemSwitcher.VideoInterlace, SystemResources.Frame.SystemSwitcher.HDPixelRate);
            Attach(OnSystemConfigChanged, SystemResources.Frame.SystemConfig.VideoAspect, SystemResources.Frame.SystemConfig.FrameVideoMode);
            foreach (MatchDef def in SystemResources.Frame.MatchDefsEng)
            {
                // Thirteen fields per match definition, and fourteen per set definition below,
                // share one handler, so any of them queues the same group-wide update.
                Attach(OnMatchDefEngChanged, def.Source, def.AutoEnable, def.InputFormat, def.ScalerLineRate, def.CropEnable, def.Enable, def.CropTop,
                    def.CropBottom, def.CropLeft, def.CropRight, def.Hue, def.Saturation, def.Brightness);
            }
            foreach (SetDefEng def in SystemResources.Frame.SetDefsEng)
            {
                Attach(OnSetDefEngChanged, def.Source, def.ScalerLineRate, def.Format, def.CropEnable, def.Enable, def.HorizontalOffset, def.VerticalOffset,
                    def.CropTop, def.CropBottom, def.CropLeft, def.CropRight, def.Hue, def.Saturation, def.Brightness);
            }
            for (int i = 0; i < SystemResources.Frame.OutputMapping.Count; i++)
            {
                // If the same object appears in more than one mapping, the later position
                // overwrites the earlier one.
                outputMappingIndex[SystemResources.Frame.OutputMapping[i].OriginSuite as INotifyPropertyChanged] = i;
                outputMappingIndex[SystemResources.Frame.OutputMapping[i].OutputName as INotifyPropertyChanged] = i;
                Attach(OnOutputMappingChanged, SystemResources.Frame.OutputMapping[i].OriginSuite, SystemResources.Frame.OutputMapping[i].OutputName);
            }
            // Each ready handler is added before the list's Subscribe, so a ListReady that follows
            // the subscribe already finds it.
            SystemResources.Frame.MatchSetDefScalars.ListReady += OnMatchSetDefScalarsReady;
            SystemResources.Frame.MatchSetDefScalars.Subscribe();
            SystemResources.Frame.ListCollection.ModularBoardStatus.ListReady += OnModularBoardStatusReady;
            SystemResources.Frame.ListCollection.ModularBoardStatus.Subscribe();
        }

        private void Unsubscribe()
        {
            if (!isSubscribed) return;
            isSubscribed = false;

            Detach(OnSystemSwitcherChanged, SystemResources.Frame.SystemSwitcher.VideoImageResolution, SystemResources.Frame.SystemSwitcher.VideoFrameRate,
                SystemResources.Frame.SystemSwitcher.VideoInterlace, SystemResources.Frame.SystemSwitcher.HDPixelRate);
            Detach(OnSystemConfigChanged, SystemResources.Frame.SystemConfig.VideoAspect, SystemResources.Frame.SystemConfig.FrameVideoMode);
            foreach (MatchDef def in SystemResources.Frame.MatchDefsEng)
            {
                Detach(OnMatchDefEngChanged, def.Source, def.AutoEnable, def.InputFormat, def.ScalerLineRate, def.CropEnable, def.Enable, def.CropTop,
                    def.CropBottom, def.CropLeft, def.CropRight, def.Hue, def.Saturation, def.Brightness);
            }
            foreach (SetDefEng def in SystemResources.Frame.SetDefsEng)
            {
                Detach(OnSetDefEngChanged, def.Source, def.ScalerLineRate, def.Format, def.CropEnable, def.Enable, def.HorizontalOffset, def.VerticalOffset,
                    def.CropTop, def.CropBottom, def.CropLeft, def.CropRight, def.Hue, def.Saturation, def.Brightness);
            }
            for (int i = 0; i < SystemResources.Frame.OutputMapping.Count; i++)
            {
                Detach(OnOutputMappingChanged, SystemResources.Frame.OutputMapping[i].OriginSuite, SystemResources.Frame.OutputMapping[i].OutputName);
            }
            // Clearing lets the next Subscribe rebuild the index from the OutputMapping collection
            // as it stands then.
            outputMappingIndex.Clear();
            SystemResources.Frame.MatchSetDefScalars.ListReady -= OnMatchSetDefScalarsReady;
            SystemResources.Frame.MatchSetDefScalars.Unsubscribe();
            SystemResources.Frame.ListCollection.ModularBoardStatus.ListReady -= OnModularBoardStatusReady;
            SystemResources.Frame.ListCollection.ModularBoardStatus.Unsubscribe();
        }

        private static void Attach(PropertyChangedEventHandler handler, params IProperty[] properties)
        {
            // Each IProperty is cast to INotifyPropertyChanged; the params array lets one call
            // cover a whole group.
            foreach (IProperty property in properties)
            {
                (property as INotifyPropertyChanged).PropertyChanged += handler;
            }
        }

        private static void Detach(PropertyChangedEventHandler handler, params IProperty[] properties)
        {
            foreach (IProperty property in properties)
            {
                (property as INotifyPropertyChanged).PropertyChanged -= handler;
            }
        }

        private void OnSystemSwitcherChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender and property name are ignored, so any switcher change queues the same
            // full switcher update.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateUpdateSystemSwitcherMessage(this));
        }

        private void OnSystemConfigChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateUpdateSystemConfigMessage(this));
        }

        private void OnMatchDefEngChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every change queues its own message, so the four crop edges changed one after
            // another queue four messages.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateUpdateMatchDefEngMessage(this));
        }

        private void OnSetDefEngChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateUpdateSetDefEngMessage(this));
        }

        private void OnOutputMappingChanged(object sender, PropertyChangedEventArgs e)
        {
            int index;
            // A sender that is absent from the index, such as one raised after Unsubscribe cleared
            // it, queues nothing.
            if (outputMappingIndex.TryGetValue(sender as INotifyPropertyChanged, out index))
            {
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateUpdateOutputMappingMessage(this, index));
            }
        }

        private void OnMatchSetDefScalarsReady(object sender, EventArgs e)
        {
            // A ready scalars list queues the page-wide ModIOConfig message rather than a per-item
            // one.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateUpdateModIOConfigMessage(this));
        }

        private void OnModularBoardStatusReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateUpdateModularBoardStatusListMessage(this));
        }
    }
}
