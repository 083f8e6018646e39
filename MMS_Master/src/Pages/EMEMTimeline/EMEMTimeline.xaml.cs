/*
 * Code-behind for the E-MEM timeline page. It relays device and frame property changes to the UI
 * through update messages built by a per-page factory and queued on the shared UIUpdater, so
 * handlers never touch the view directly. It also keeps the timeline's horizontal scroll in step
 * with the edit cursor and zoom, and applies the enable and delegate toggle commands to levels and
 * sub-levels. Handlers are attached in the constructor and in Resubscribe, and detached in
 * CleanUpResources. Each Subscribe method adds a handler per call and its Unsubscribe twin removes
 * one, so the two must stay paired. Switching between the view and edit menus swaps per-menu
 * mementos.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using LogNut;

using Devices;
using UIShared.UIUpdate;
using MMS_Master.Properties;
using MMS_Master.CustomControls;
using MMS_Master.ViewModels;
using SwitcherMenuShared.Threading;
using UIShared.Utility;
using DesignerProperties = CsLib.DesignerProperties;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Interaction logic for EMemTIMELINE.xaml
    /// </summary>
    public partial class EMemTimeline : EMemTimelineBase
    {

        /// <summary>
        /// Created in the constructor with this page and shared with the view model; every queued
        /// UI update message comes from it.
        /// </summary>
        private EMemtimelineUpdateUIMessageFactory _updateUIMessageFactory;
        /// <summary>
        /// Decides when a level click counts as a double click; reset in CleanUpResources so no
        /// partial click carries over.
        /// </summary>
        private ClickManager<EmemLevelModel> _ememLevelClickManager = new ClickManager<EmemLevelModel>();

        /// <summary>
        /// One memento per menu, keyed by menu id. These two keys are the only menu ids ModifyPage
        /// can index; any other id throws KeyNotFoundException there. Each instance lives as long
        /// as the page, so a menu's saved state survives switches to the other menu.
        /// </summary>
        private Dictionary<string, EmemTimelinePageMemento> _mementos = new Dictionary<string, EmemTimelinePageMemento>()
        {
            { "SWR:E_MEM_Timeline:Timeline_Edit", new EmemTimelineEditPageMemento()},
            { "SWR:E_MEM_Timeline:Timeline_View", new EmemTimelineViewPageMemento()}
        };

        public EMemTimeline()
        {
            // Any failure here is logged and swallowed, unlike most handlers below, so a faulty
            // page still gets constructed.
            try
            {

                _updateUIMessageFactory = new EMemtimelineUpdateUIMessageFactory(this);

                // The factory goes to the view model before InitializeComponent, so bindings
                // created while loading the XAML find an initialized view model.
                ViewModel.Initialize(_updateUIMessageFactory);

                this.InitializeComponent();

                // Designer previews skip subscriptions, so no live frame events are hooked at
                // design time.
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    SubscribeMasterLevel();
                    SubscribeLevelsChanged();
                    SubscribeToPBusDeviceConfig();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override void ModifyPage(string menuId)
        {
            // Nothing is swapped when the same menu is requested again; base.ModifyPage still runs
            // in every case.
            if (ViewModel.TimelineAttributes.CurrentMenuID != menuId)
            {
                // On first entry there is no current menu yet, so there is no outgoing memento to
                // hand to GetMemento.
                if (!string.IsNullOrEmpty(ViewModel.TimelineAttributes.CurrentMenuID))
                {
                    ViewModel.GetMemento(_mementos[ViewModel.TimelineAttributes.CurrentMenuID]);
                }
                // Entering the view menu clears the enables-tab flag; entering the edit menu
                // leaves it as it was.
                if (menuId == "SWR:E_MEM_Timeline:Timeline_View")
                    ViewModel.IsEmemEnablesTabSelected = false;
                ViewModel.SetMemento(_mementos[menuId]);
            }

            base.ModifyPage(menuId);
        }

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Looked up here rather than in the constructor because the ScrollViewer inside
            // timelineList only exists once the visual tree is built. ScrollToHorizontalOffset
            // writes to TimelineAttributes rather than to this control.
            base.ViewModel.TimelineScrollViewer = WpfHelper.FindVisualChild<ScrollViewer>(timelineList);
            base.OnLoaded(sender, e);
        }

        #region Subscribe Methods

        private void SubscribeMasterLevel()
        {
            // Any change to one of these master-level or frame-video-mode properties queues the
            // same full master E-MEM update; the list must match the one in UnsubscribeMasterLevel
            // item for item.
            var propertiesOfInterest = new IProperty[]
            {
                SystemResources.Frame.MasterEMEMLevel.EditCursorTime,
                SystemResources.Frame.MasterEMEMLevel.TimeCursorTime,
                SystemResources.Frame.MasterEMEMLevel.CurrentEffectDuration,
                SystemResources.Frame.MasterEMEMLevel.CurRegNum,
                SystemResources.Frame.MasterEMEMLevel.ForcedDurationOn,
                SystemResources.Frame.MasterEMEMLevel.ActiveCursor,
                SystemResources.Frame.MasterEMEMLevel.ConstantDuration,
                SystemResources.Frame.MasterEMEMLevel.KfPauseState,
                SystemResources.Frame.MasterEMEMLevel.CurrentKeyframe,
                SystemResources.Frame.SystemConfig.FrameVideoMode
            };
            foreach (INotifyPropertyChanged prop in propertiesOfInterest)
            {
                prop.PropertyChanged += OnMasterEMemChanged;
            }

            // Keyframe list rebuilds are handled separately, refreshing only the master level's
            // keyframes.
            SystemResources.Frame.MasterEMEMLevel.MasterProjectedKfList.ListReady += OnMasterProjectedKeyFramesListReady;
        }

        private void UnsubscribeMasterLevel()
        {
            // Must list exactly the properties subscribed in SubscribeMasterLevel, or a handler
            // stays attached after cleanup.
            var propertiesOfInterest = new IProperty[]
            {
                SystemResources.Frame.MasterEMEMLevel.EditCursorTime,
                SystemResources.Frame.MasterEMEMLevel.TimeCursorTime,
                SystemResources.Frame.MasterEMEMLevel.CurrentEffectDuration,
                SystemResources.Frame.MasterEMEMLevel.CurRegNum,
                SystemResources.Frame.MasterEMEMLevel.ForcedDurationOn,
                SystemResources.Frame.MasterEMEMLevel.ActiveCursor,
                SystemResources.Frame.MasterEMEMLevel.ConstantDuration,
                SystemResources.Frame.MasterEMEMLevel.KfPauseState,
                SystemResources.Frame.MasterEMEMLevel.CurrentKeyframe,
                SystemResources.Frame.SystemConfig.FrameVideoMode
            };
            foreach (INotifyPropertyChanged prop in propertiesOfInterest)
            {
                prop.PropertyChanged -= OnMasterEMemChanged;
            }

            SystemResources.Frame.MasterEMEMLevel.MasterProjectedKfList.ListReady -= OnMasterProjectedKeyFramesListReady;
        }

        private void OnMasterProjectedKeyFramesListReady(object sender, EventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // The message is built on this thread but queued for UIUpdater, which processes it
                // later.
                UIUpdateMessage message = _updateUIMessageFactory.CreateUpdateLevelKeyFramesMessage(ViewModel.MasterLevel);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        private void OnMasterEMemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                UIUpdateMessage message = _updateUIMessageFactory.CreateUpdateMasterEmemMessage();
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        private void SubscribeLevelsChanged()
        {
            ((INotifyPropertyChanged)SystemResources.Frame.MasterEMEMLevel.EnableGroup).PropertyChanged += OnLevelsChanged;

            // Only frame levels whose EMemLevelID is in ViewModel.Levels get handlers. The same
            // filter in UnsubscribeLevelsChanged must select the same set, so ViewModel.Levels
            // should not change between the two calls.
            foreach (EMemLevel level in SystemResources.Frame.Levels)
            {
                if (ViewModel.Levels.Contains(level.EMemLevelID))
                {
                    ((INotifyPropertyChanged)level.EmemEnableGroup).PropertyChanged += OnLevelsChanged;
                    ((INotifyPropertyChanged)level.MemLevelName).PropertyChanged += OnLevelsChanged;
                    ((INotifyPropertyChanged)level.TimelineDelegateGroup).PropertyChanged += OnLevelsChanged;
                    ((INotifyPropertyChanged)level.CurRegNum).PropertyChanged += OnLevelsChanged;

                    level.SubLevelList.ListReady += OnSubLevelListReady;
                    level.DefinableSubLevelList.ListReady += OnDefinableSubLevelListReady;
                    level.ProjectedKfList.ListReady += OnProjectedKeyFrameListReady;
                }
            }

        }

        private void UnsubscribeLevelsChanged()
        {
            ((INotifyPropertyChanged)SystemResources.Frame.MasterEMEMLevel.EnableGroup).PropertyChanged -= OnLevelsChanged;

            // Mirrors SubscribeLevelsChanged handler for handler, using the same ViewModel.Levels
            // filter.
            foreach (EMemLevel level in SystemResources.Frame.Levels)
            {
                if (ViewModel.Levels.Contains(level.EMemLevelID))
                {
                    ((INotifyPropertyChanged)level.EmemEnableGroup).PropertyChanged -= OnLevelsChanged;
                    ((INotifyPropertyChanged)level.MemLevelName).PropertyChanged -= OnLevelsChanged;
                    ((INotifyPropertyChanged)level.TimelineDelegateGroup).PropertyChanged -= OnLevelsChanged;
                    ((INotifyPropertyChanged)level.CurRegNum).PropertyChanged -= OnLevelsChanged;

                    level.SubLevelList.ListReady -= OnSubLevelListReady;
                    level.DefinableSubLevelList.ListReady -= OnDefinableSubLevelListReady;
                    level.ProjectedKfList.ListReady -= OnProjectedKeyFrameListReady;
                }
            }

        }

        private void SubscribeToPBusDeviceConfig()
        {
            // Two device collections are watched. A change to a device's config DID or to a
            // config's device name rebuilds all levels.
            foreach (PBus2Device device in SystemResources.Frame.PBus2Devices)
            {
                (device.PBus2ConfigInfoDID as INotifyPropertyChanged).PropertyChanged += OnPbusDeviceEnabledPropertyChanged;
            }

            foreach (PBusII device in SystemResources.Frame.PBus2DeviceConfigs)
            {
                (device.DeviceName as INotifyPropertyChanged).PropertyChanged += OnPbusDeviceEnabledPropertyChanged;
            }
        }

        private void UnSubscribeToPBusDeviceConfig()
        {
            // Mirrors SubscribeToPBusDeviceConfig for both device collections.
            foreach (PBus2Device device in SystemResources.Frame.PBus2Devices)
            {
                (device.PBus2ConfigInfoDID as INotifyPropertyChanged).PropertyChanged -= OnPbusDeviceEnabledPropertyChanged;
            }

            foreach (PBusII device in SystemResources.Frame.PBus2DeviceConfigs)
            {
                (device.DeviceName as INotifyPropertyChanged).PropertyChanged -= OnPbusDeviceEnabledPropertyChanged;
            }
        }


        #endregion Subscribe Methods
        #region Event Handlers

        /// <summary>
        /// No design-mode check here, unlike the other handlers; any change queues a rebuild of
        /// every level.
        /// </summary>
        private void OnPbusDeviceEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(_updateUIMessageFactory.CreateUpdateAllLevelsMessage());
        }

        private void OnProjectedKeyFrameListReady(object sender, EventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // The sender's DID is used as the key into ViewModel.Levels to find which level's
                // keyframes to refresh. Senders of another type are ignored.
                var list = sender as ListKFTimeline;
                if (list != null)
                {
                    EmemLevelModel ememLevelModel = ViewModel.Levels[list.DID];
                    UIUpdateMessage message = _updateUIMessageFactory.CreateUpdateLevelKeyFramesMessage(ememLevelModel);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
        }

        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var tabcontrol = sender as TabControl;
                // Tab 0 clears the enables-tab flag; any other index sets it. An exception, such
                // as a sender that is not a TabControl, is logged and not rethrown.
                var index = tabcontrol.SelectedIndex;
                ViewModel.IsEmemEnablesTabSelected = (index == 0 ? false : true);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void OnLevelsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Only changes whose PropertyName is "Property" trigger the rebuild; notifications
                // for other names from the same objects are ignored.
                if (e.PropertyName == "Property")
                {
                    UIUpdater.Instance.MessageQueue.Add(_updateUIMessageFactory.CreateUpdateAllLevelsMessage());
                }
            }
        }

        private void OnSubLevelListReady(object sender, EventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // The list itself goes into the message, so only that level's sub-levels are
                // refreshed.
                var list = sender as ListSubLevel;
                if (list != null)
                {
                    UIUpdateMessage message = _updateUIMessageFactory.CreateUpdateSubLevelsMessage(list);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
        }

        private void OnDefinableSubLevelListReady(object sender, EventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Same pattern as OnSubLevelListReady, for the definable sub-level lists.
                var list = sender as ListDefinableSubLevel;
                if (list != null)
                {
                    UIUpdateMessage message = _updateUIMessageFactory.CreateUpdateDefinableSubLevelsMessage(list);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
        }

        #endregion Event Handlers

        /// <summary>
        /// Reattaches everything CleanUpResources detached, including the enables-page view model
        /// singleton. Calling it without a prior cleanup adds a second handler for each event.
        /// Exceptions are logged and rethrown.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                SubscribeMasterLevel();
                SubscribeLevelsChanged();
                SubscribeToPBusDeviceConfig();

                EMEMEnablesPageViewModel.Instance.Subscribe();

                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                // Order: click state first, then all event handlers detached, then the ME, keyer
                // and background states reset, then the base cleanup.
                _ememLevelClickManager.Reset();

                UnsubscribeMasterLevel();
                UnsubscribeLevelsChanged();
                UnSubscribeToPBusDeviceConfig();

                ResetMEState();
                ResetKeyerState();
                ResetBackgroundState();

                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        private void ScrollToHorizontalOffset(double offset)
        {
            // Only the bound attribute changes; the view applies the offset through its binding.
            ViewModel.TimelineAttributes.ScrollHorizontalOffset = offset;
        }

        private void OnLevelSingleClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // A sender whose DataContext is not an EmemLevelModel is ignored. A sender that is
                // not a FrameworkElement throws, and the exception is logged and rethrown.
                EmemLevelModel m = (sender as FrameworkElement).DataContext as EmemLevelModel;
                if (m != null)
                {
                    // The click manager gets the action and decides when it runs. When it does,
                    // the clicked level becomes current and its sub-level expansion flips.
                    _ememLevelClickManager.DoubleClickIfValid(m, (model) =>
                    {
                        ViewModel.CurrentLevel = m;
                        model.AreSubLevelsExpanded = !model.AreSubLevelsExpanded;
                    });
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        private void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only a transition to visible does anything; hiding a canvas leaves the knob
                // assignments untouched.
                bool IsVisible = Convert.ToBoolean(e.NewValue);
                if (IsVisible == true)
                {
                    // The master knob is cleared whenever any watched canvas becomes visible. The
                    // five knob slots are filled only for Knobs_Canvas, with slots 1 and 3 left
                    // empty.
                    PageModel.MasterKnobControl = null;
                    FrameworkElement fe = sender as FrameworkElement;
                    string name = fe.Name;
                    if (name.Equals("Knobs_Canvas"))
                    {
                        PageModel.KnobControls[0] = this.SelectTL_Knob;
                        PageModel.KnobControls[1] = null;
                        PageModel.KnobControls[2] = this.GoToKeyframe_Knob;
                        PageModel.KnobControls[3] = null;
                        PageModel.KnobControls[4] = this.JogEffect_Knob;
                    }

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        private void OnTimelineEditCursorValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                Slider slider = sender as Slider;
                // Converts the slider value to a pixel position. Example: width 800 over range
                // 0..400 gives 2 px per tick, so value 300 sits at 600 px.
                double sliderWidth = slider.ActualWidth;
                double totalTicks = slider.Maximum - slider.Minimum;
                double pixelPerTick = sliderWidth / totalTicks;
                double tickOffset = slider.Value - slider.Minimum;
                double pixelOffset = tickOffset * pixelPerTick;
                // Visible width is DefaultWidth minus a 4 px margin, the same margin ExecuteZoom
                // subtracts from Width.
                double timelineVisibleWidth = ViewModel.TimelineAttributes.DefaultWidth - 4;
                double currentOffset = ViewModel.TimelineAttributes.ScrollHorizontalOffset;
                double currentVisibleEnd = currentOffset + timelineVisibleWidth;
                // Example with a visible width of 500: at offset 0 the view ends at 500, and a
                // cursor at 600 moves the offset to 600, putting the cursor at the left edge. At
                // offset 700, the same cursor is before the view, so the offset becomes 100 and
                // the cursor lands at the right edge. A cursor already in view causes no scroll.
                if (pixelOffset > currentVisibleEnd)
                {
                    ScrollToHorizontalOffset(pixelOffset);
                }
                else if (pixelOffset < currentOffset)
                {
                    ScrollToHorizontalOffset(pixelOffset - timelineVisibleWidth);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        #region Command Execute Handlers

        protected void ExecuteShowLevelsEnable(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Flips the panel flag on each execution; the command's parameter is ignored.
                ViewModel.IsLevelEnablesShown = !ViewModel.IsLevelEnablesShown;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        protected void ExecuteShowSubLevelsEnable(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                ViewModel.IsSubLevelEnablesShown = !ViewModel.IsSubLevelEnablesShown;

                // The current level changes only when the panel is being shown, and only if the
                // command source's DataContext is a level model.
                if (ViewModel.IsSubLevelEnablesShown)
                {
                    EmemLevelModel ememLevelModel = (args.OriginalSource as FrameworkElement).DataContext as EmemLevelModel;
                    if (ememLevelModel != null)
                    {
                        ViewModel.CurrentLevel = ememLevelModel;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }

        }

        protected void ExecuteLevelsEnableAll(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Writes the negation of the button's IsChecked: checked gives false, while
                // unchecked or indeterminate gives true.
                SystemResources.Frame.MasterEMEMLevel.EnableGroup.Property = (args.OriginalSource as ToggleButton).IsChecked != true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        protected void ExecuteLevelsDelegateAllEnabled(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Uses the same IsChecked negation. Levels not enabled in E-MEM keep their
                // delegate setting.
                bool isDelegateBroadcastEnabled = (args.OriginalSource as ToggleButton).IsChecked != true;

                foreach (var eMemLevel in ViewModel.Levels)
                {
                    if (eMemLevel.IsEnabledInEmem)
                    {
                        eMemLevel.SetIsDelegateEnabled(isDelegateBroadcastEnabled);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        protected void ExecuteSubLevelsEnableAll(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Does nothing without a current level. When there is one, regular and definable
                // sub-levels both get the same value.
                if (ViewModel.CurrentLevel != null)
                {
                    bool enabled = (args.OriginalSource as ToggleButton).IsChecked != true;

                    foreach (var subLevel in ViewModel.CurrentLevel.SubLevels)
                    {
                        subLevel.SetIsEnabledInEmem(enabled);
                    }

                    foreach (var definableSubLevel in ViewModel.CurrentLevel.DefinableSubLevels)
                    {
                        definableSubLevel.SetIsEnabledInEmem(enabled);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        protected void ExecuteSubLevelsDelegateAllEnabled(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                if (ViewModel.CurrentLevel != null)
                {
                    // Uses the same negation as above; only sub-levels already enabled in E-MEM
                    // have their delegate flag changed.
                    bool enabled = (args.OriginalSource as ToggleButton).IsChecked != true;

                    foreach (var subLevel in ViewModel.CurrentLevel.SubLevels)
                    {
                        if (subLevel.IsEnabledInEmem)
                        {
                            subLevel.SetIsDelegateEnabled(enabled);
                        }
                    }

                    foreach (var definableSubLevel in ViewModel.CurrentLevel.DefinableSubLevels)
                    {
                        if (definableSubLevel.IsEnabledInEmem)
                        {
                            definableSubLevel.SetIsDelegateEnabled(enabled);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        protected void ExecuteZoom(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The offset is adjusted so the master edit cursor keeps its screen position.
                // Example: duration 100, width 1004 and cursor at 50 give 10 px per tick and a
                // cursor at 500 px. Zooming in to 1204.8 gives 12.008 px per tick, moving the
                // cursor to 600.4 px, so the scroll offset grows by 100.4.
                double timelineDuration = ViewModel.TimelineAttributes.StopTime - ViewModel.TimelineAttributes.StartTime;
                double masterEditCursorTime = ViewModel.MasterLevel.CursorTime - ViewModel.TimelineAttributes.StartTime;
                double initialOffset = ViewModel.TimelineAttributes.ScrollHorizontalOffset;
                double initialVisibleWidth = ViewModel.TimelineAttributes.Width - 4.0;
                double initialVisibleWidthPerTick = initialVisibleWidth / timelineDuration;
                double initialMasterEditCursorOffset = masterEditCursorTime * initialVisibleWidthPerTick;

                // Parameter names an E_ZoomType value. A null or unknown parameter throws, and the
                // exception is logged and rethrown.
                E_ZoomType type = (E_ZoomType)Enum.Parse(typeof(E_ZoomType), args.Parameter.ToString());
                double newTimelineWidth = ViewModel.TimelineAttributes.Width;
                // Each step scales by 1.2 in or out. Zooming out never goes below DefaultWidth, so
                // repeated zoom-outs stop at the default width.
                newTimelineWidth = type == E_ZoomType.kZoomIn ? newTimelineWidth * 1.20 : newTimelineWidth / 1.20;
                newTimelineWidth = Math.Max(newTimelineWidth, ViewModel.TimelineAttributes.DefaultWidth);
                ViewModel.SetTimelineWidth(newTimelineWidth);

                double newVisibleWidth = newTimelineWidth - 4.0;
                double newVisibleWidthPerTick = newVisibleWidth / timelineDuration;
                double newMasterEditCursorOffset = masterEditCursorTime * newVisibleWidthPerTick;
                double adjustedHorizontalOffset = initialOffset + newMasterEditCursorOffset - initialMasterEditCursorOffset;
                ScrollToHorizontalOffset(adjustedHorizontalOffset);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        #endregion Command Execution Handlers

        #region RoutedCommands

        /// <summary>
        /// Static commands owned by this page type; each name matches its Execute handler above.
        /// </summary>
        public static RoutedCommand ShowLevelsEnable = new RoutedCommand("ShowLevelsEnable", typeof(EMemTimeline));
        public static RoutedCommand ShowSubLevelsEnable = new RoutedCommand("ShowSubLevelsEnable", typeof(EMemTimeline));
        public static RoutedCommand LevelsEnableAll = new RoutedCommand("LevelsEnableAll", typeof(EMemTimeline));
        public static RoutedCommand LevelsDelegateAllEnabled = new RoutedCommand("LevelsDelegateAllEnabled", typeof(EMemTimeline));
        public static RoutedCommand SubLevelsEnableAll = new RoutedCommand("SubLevelsEnableAll", typeof(EMemTimeline));
        public static RoutedCommand SubLevelsDelegateAllEnabled = new RoutedCommand("SubLevelsDelegateAllEnabled", typeof(EMemTimeline));
        public static RoutedCommand Zoom = new RoutedCommand("Zoom", typeof(EMemTimeline));

        #endregion RoutedCommands

    }
}
