/*
 * Code-behind for a WPF page where the user attaches a macro register to a widget's Pre, Post or
 * Replace slot, detaches it, clears every attachment, and toggles the panel's attachment enable
 * and view settings. The constructor builds the view model and subscribes to panel connection,
 * widget, macro-name-list, attach-button and surface layout events, then loads the XAML and
 * collects the stripe and misc item controls; CleanUpResources undoes those subscriptions and
 * Resubscribe repeats them. The attach-button, widget, macro-property, macro-name and layout
 * change handlers only queue a message from MacroAttachUpdateUIMessageFactory on UIUpdater's
 * queue. Command handlers share state through the view model: selecting a slot stores
 * SelectedMacroAttachment, and a later register pick, detach or deselect acts on it and clears it.
 * Entry from a submenu turns the parameter groups into a tab index and a widget SID, then scrolls
 * that widget into view once a ScrollViewer has been captured.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Devices;
using Devices.CplList;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using Parameter_Group;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using Panel_Control;
using Panel = Devices.Panel;
using MacroNameItem = Devices.ListMacroName.MacroNameItem;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Interaction logic for the UserControl class
    /// These handle - WidgetRoutedCommand.MacroAttachmentSelected, WidgetRoutedCommand.MacroAttachmentDeselected,
    /// WidgetRoutedCommand.MacroAttachmentRemove, ApplicationCommands.Cancel, MacroRoutedCommand.AttachEnableToggle,
    /// MacroRoutedCommand.ShowAttachToggle 
    /// </summary>
    public partial class Macro_Attach : PageBase
    {
        /// <summary>
        /// Backing field for both PageModel and ViewModel. The constructor fills it from
        /// MacroAttach_ViewModel.Instance, and the PageModel setter casts whatever it is given to
        /// MacroAttach_ViewModel, so assigning any other page model type throws
        /// InvalidCastException.
        /// </summary>
        private MacroAttach_ViewModel _viewModel;
        /// <summary>
        /// Created with this page as its argument; every change handler below queues one of its
        /// message members instead of updating controls itself.
        /// </summary>
        private MacroAttachUpdateUIMessageFactory _uiUpdateMessageFactory;
        /// <summary>
        /// Passed as the level argument to PanelHelper.GetMacroSID when building the SID of a
        /// widget requested through a submenu.
        /// </summary>
        private const string _defaultLevel = "DEFAULT";
        /// <summary>
        /// One filter instance is handed to the view model and also used by the subscribe and
        /// unsubscribe loops, so all of them apply the same IsAvailable predicate when choosing
        /// widgets.
        /// </summary>
        private readonly WidgetFilter _widgetFilter = new WidgetFilter();
        /// <summary>
        /// Holds OnMacroNamesListReady so the same delegate object is passed to
        /// SubscribeToMacroNames and later to UnsubscribeFromMacroNames; it is combined with +=
        /// before subscribing and removed with -= after unsubscribing.
        /// </summary>
        private EventHandler _macroNameListReadyHandler;

        /// <summary>
        /// Filled once in the constructor, in the order stripes 1 to 4 and then the misc list, with
        /// only those named controls that exist in the loaded XAML.
        /// </summary>
        private readonly List<ItemsControl> _itemsControls = new List<ItemsControl>();

        /// <summary>
        /// Constructor for the Macro_Attach class. 
        /// Initializes the component and the UI WidgetModels
        /// </summary>
        public Macro_Attach()
        {
            // Every handler in this class uses the same pattern: log the exception through
            // LogManager and rethrow it with a bare throw, so the stack trace is kept and the
            // caller still sees the failure.
            try
            {
                // initialize UI widgets
                _uiUpdateMessageFactory = new MacroAttachUpdateUIMessageFactory(this);
                // The view model is constructed with the shared widget filter and set as
                // DataContext, while _viewModel is read from the static Instance rather than from
                // DataContext.
                DataContext = new MacroAttach_ViewModel(_widgetFilter);
                _viewModel = MacroAttach_ViewModel.Instance;

                ((ListBase<MacroNameItem>)SystemResources.Frame.ListCollection.MacroNameList).Subscribe();
                // The handler is added to the field first so that the subscribe call receives the
                // same delegate instance CleanUpResources will later pass to the unsubscribe call.
                _macroNameListReadyHandler += OnMacroNamesListReady;
                SubscribeToMacroNames(_macroNameListReadyHandler);
                // All event subscriptions happen before InitializeComponent, so the handlers are
                // in place before the named controls exist; the handlers only queue messages and
                // do not look controls up.
                SubscribeToPanelConnected();
                SubscribeToWidgetsAddedEvent();
                SubscribeToWidgetProperties();
                SubscribeToAttachButtonProperties();
                SubscribeToPanelLayoutChanged();

                // Called only from the constructor; neither CleanUpResources nor Resubscribe calls
                // a matching method for it.
                Panel.Instance.ModuleList.SubscribeToMacroAttachType();

                // Must run before the FindName calls below, because named XAML elements only exist
                // once the component has been loaded.
                InitializeComponent();

                InitializeInput();

                // Slot 0 of the knob controls gets the scroll knob; the as cast leaves it null if
                // no element has that name or it is not an MMS_Knob_Control.
                PageModel.KnobControls[0] = FindName("Scroll_ButtonList_Knob") as MMS_Knob_Control;

                // Each name is looked up twice, once for the null test and once for the add, so a
                // missing stripe is skipped rather than adding null to the list.
                if (GetItemsControl("MacroAttachmentListStripe1") != null)
                {
                    _itemsControls.Add(GetItemsControl("MacroAttachmentListStripe1"));
                }
                if (GetItemsControl("MacroAttachmentListStripe2") != null)
                {
                    _itemsControls.Add(GetItemsControl("MacroAttachmentListStripe2"));
                }
                if (GetItemsControl("MacroAttachmentListStripe3") != null)
                {
                    _itemsControls.Add(GetItemsControl("MacroAttachmentListStripe3"));
                }
                if (GetItemsControl("MacroAttachmentListStripe4") != null)
                {
                    _itemsControls.Add(GetItemsControl("MacroAttachmentListStripe4"));
                }
                if (GetItemsControl("MacroAttachmentListMisc") != null)
                {
                    _itemsControls.Add(GetItemsControl("MacroAttachmentListMisc"));
                }
            }
            catch (Exception ex)
            {
                // The rethrow means a failure during construction still aborts creation of the
                // page after being logged.
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Cleanup resources
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // The macro-name handler is unsubscribed before being removed from the field, so
                // the delegate passed here matches the one given to SubscribeToMacroNames.
                UnsubscribeFromMacroNames(_macroNameListReadyHandler);
                _macroNameListReadyHandler -= OnMacroNamesListReady;

                ((ListBase<MacroNameItem>)SystemResources.Frame.ListCollection.MacroNameList).Unsubscribe();
                // The remaining unsubscribe calls mirror the constructor's subscribe calls one for
                // one, and base cleanup runs only after they are done.
                UnSubscribeFromPanelConnected();
                UnSubscribeFromWidgetsAddedEvent();
                UnSubscribeFromWidgetProperties();
                UnSubscribeFromAttachButtonProperties();
                UnsubscribeToPanelLayoutChanged();
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Resubscribes all events
        /// </summary>
        public override void Resubscribe()
        {
            // Repeats the constructor's subscription steps in the same order, without
            // SubscribeToMacroAttachType, and then lets the base class resubscribe.
            try
            {
                ((ListBase<MacroNameItem>)SystemResources.Frame.ListCollection.MacroNameList).Subscribe();
                _macroNameListReadyHandler += OnMacroNamesListReady;
                SubscribeToMacroNames(_macroNameListReadyHandler);
                SubscribeToPanelConnected();
                SubscribeToWidgetsAddedEvent();
                SubscribeToWidgetProperties();
                SubscribeToAttachButtonProperties();
                SubscribeToPanelLayoutChanged();
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Selects the submenu and the specific widget area when accessing the page through the submenu buttons
        /// </summary>
        /// <param name="subdelegation">sub delegation</param>
        public override void SelectSubDelegation(SubDelegation subdelegation)
        {
            try
            {
                // A null subdelegation returns without changing the selected tab or the widget to
                // focus.
                if (subdelegation == null) return;
                // The three parameter groups are read as ME number, group ID and widget ID, and
                // the TID as a fourth number; a value Convert.ToInt32 cannot convert throws, which
                // the catch logs and rethrows.
                int meNumber = Convert.ToInt32(subdelegation.ParameterGroup1);
                int groupID = Convert.ToInt32(subdelegation.ParameterGroup2);
                int widgetID = Convert.ToInt32(subdelegation.ParameterGroup3);
                int tid = Convert.ToInt32(subdelegation.TIDValue);

                // GetTabIndex maps group IDs 1 to 4 to tabs 0 to 3 and every other ID to tab 4;
                // for example group 3 selects tab 2 and group 9 selects tab 4.
                ViewModel.SelectedTab = GetTabIndex(groupID);
                // The SID is built with the default level and AttachmentType.Undefined, and
                // GetWidgetToFocus compares it against each widget's PreMacroAttachment.Macro.SID.
                string widgetSID = PanelHelper.GetMacroSID(meNumber, groupID, widgetID, tid, _defaultLevel, AttachmentType.Undefined.ToString());
                // Stored on the view model so that OnScrollViewerLoaded and
                // OnScrollViewerIsVisibleChanged can scroll to the widget later if the
                // ScrollViewer is not yet available.
                ViewModel.WidgetToFocus = GetWidgetToFocus(widgetSID);

                // Tab and scroll changes are applied only when a matching widget was found; with
                // no captured ScrollViewer, BringWidgetToFocusIntoView does nothing here and the
                // ScrollViewer handlers retry.
                if (ViewModel.WidgetToFocus != null)
                {
                    BringTabIntoView();
                    BringWidgetToFocusIntoView();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Subscribes to widget events
        /// </summary>
        private void SubscribeToWidgetsAddedEvent()
        {
            // Additions and removals share one handler, because both just queue a full widget-list
            // update.
            Panel.Instance.ModuleList.WidgetsAdded += OnUpdateWidgets;
            Panel.Instance.ModuleList.WidgetsRemoved += OnUpdateWidgets;
        }

        /// <summary>
        /// Unsubscribe from widget events
        /// </summary>
        private void UnSubscribeFromWidgetsAddedEvent()
        {
            Panel.Instance.ModuleList.WidgetsAdded -= OnUpdateWidgets;
            Panel.Instance.ModuleList.WidgetsRemoved -= OnUpdateWidgets;
        }

        /// <summary>
        /// Subscribe to widget property change events
        /// </summary>
        private void SubscribeToWidgetProperties()
        {
            List<Widget> widgetlist;
            // For each ME and then for the misc module, only widgets accepted by the filter get
            // handlers on their Pre, Post and Replace macro properties, so a change in any of the
            // three slots queues a macro property update.
            for (int i = 0; i < Panel.Instance.ModuleList.MEs.Count; i++)
            {
                // ToList takes a snapshot of the widget collection before FindAll applies the
                // availability filter.
                widgetlist = Panel.Instance.ModuleList.MEs[i].Widgets.ToList().FindAll(_widgetFilter.IsAvailable);
                foreach (Widget widget in widgetlist)
                {
                    PanelDeviceProperty widgetProperty = widget.Pre.Macro;
                    // Pre, Post and Replace and their Macro properties must be non-null for every
                    // available widget, otherwise the property access throws before the handler is
                    // added.
                    widgetProperty.PropertyChanged += OnUpdateMacroProperty;

                    widgetProperty = widget.Post.Macro;
                    widgetProperty.PropertyChanged += OnUpdateMacroProperty;

                    widgetProperty = widget.Replace.Macro;
                    widgetProperty.PropertyChanged += OnUpdateMacroProperty;
                }
            }

            // The misc module's widgets are handled separately from the ME loop, with the same
            // three subscriptions per widget.
            widgetlist = Panel.Instance.ModuleList.Misc.Widgets.ToList().FindAll(_widgetFilter.IsAvailable);
            foreach (Widget widget in widgetlist)
            {
                PanelDeviceProperty widgetProperty = widget.Pre.Macro;
                widgetProperty.PropertyChanged += OnUpdateMacroProperty;

                widgetProperty = widget.Post.Macro;
                widgetProperty.PropertyChanged += OnUpdateMacroProperty;

                widgetProperty = widget.Replace.Macro;
                widgetProperty.PropertyChanged += OnUpdateMacroProperty;
            }
        }

        /// <summary>
        /// Unsubscribe from widget property change events
        /// </summary>
        private void UnSubscribeFromWidgetProperties()
        {
            // The widget list is computed again from the filter at call time, so handlers are
            // removed only from widgets the filter accepts at that moment.
            List<Widget> widgetlist;
            for (int i = 0; i < Panel.Instance.ModuleList.MEs.Count; i++)
            {
                widgetlist = Panel.Instance.ModuleList.MEs[i].Widgets.ToList().FindAll(_widgetFilter.IsAvailable);
                foreach (Widget widget in widgetlist)
                {
                    PanelDeviceProperty widgetProperty = widget.Pre.Macro;
                    widgetProperty.PropertyChanged -= OnUpdateMacroProperty;

                    widgetProperty = widget.Post.Macro;
                    widgetProperty.PropertyChanged -= OnUpdateMacroProperty;

                    widgetProperty = widget.Replace.Macro;
                    widgetProperty.PropertyChanged -= OnUpdateMacroProperty;
                }
            }

            widgetlist = Panel.Instance.ModuleList.Misc.Widgets.ToList().FindAll(_widgetFilter.IsAvailable);
            foreach (Widget widget in widgetlist)
            {
                PanelDeviceProperty widgetProperty = widget.Pre.Macro;
                widgetProperty.PropertyChanged -= OnUpdateMacroProperty;

                widgetProperty = widget.Post.Macro;
                widgetProperty.PropertyChanged -= OnUpdateMacroProperty;

                widgetProperty = widget.Replace.Macro;
                widgetProperty.PropertyChanged -= OnUpdateMacroProperty;
            }
        }

        /// <summary>
        /// Subscribe to the buttons for enable/disable and show/hide macro attach
        /// </summary>
        private void SubscribeToAttachButtonProperties()
        {
            // Each property is checked for null separately; a property that is null now gets no
            // handler, and a later reconnection calls this method again.
            if (Panel.Instance.AttachmentsActive != null)
            {
                PanelDeviceProperty property = Panel.Instance.AttachmentsActive;
                property.PropertyChanged += OnUpdateAttachButtons;
            }
            if (Panel.Instance.AttachView != null)
            {
                PanelDeviceProperty property = Panel.Instance.AttachView;
                property.PropertyChanged += OnUpdateAttachButtons;
            }
        }

        /// <summary>
        /// Unsubscribe from the buttons for enable/disable and show/hide macro attach
        /// </summary>
        private void UnSubscribeFromAttachButtonProperties()
        {
            // Uses the same null checks as the subscribe method, so only properties present now
            // have their handler removed.
            if (Panel.Instance.AttachmentsActive != null)
            {
                PanelDeviceProperty property = Panel.Instance.AttachmentsActive;
                property.PropertyChanged -= OnUpdateAttachButtons;
            }
            if (Panel.Instance.AttachView != null)
            {
                PanelDeviceProperty property = Panel.Instance.AttachView;
                property.PropertyChanged -= OnUpdateAttachButtons;
            }
        }

        /// <summary>
        /// Subscribes to panel connected/disconnected events
        /// </summary>
        private void SubscribeToPanelConnected()
        {
            // The window model raises this for all of its properties; OnUpdatePanelConnection
            // filters out everything except the connection flag.
            MMS_Window_Model.GetInstance().PropertyChanged += OnUpdatePanelConnection;
        }

        /// <summary>
        /// Unsubscribes from panel connected/disconnected events
        /// </summary>
        private void UnSubscribeFromPanelConnected()
        {
            MMS_Window_Model.GetInstance().PropertyChanged -= OnUpdatePanelConnection;
        }

        /// <summary>
        /// Subscribe to the property change events on the Background Transition Selector Position
        /// and the Transition AutoCut/KeyTop Layout.
        /// </summary>
        private void SubscribeToPanelLayoutChanged()
        {
            ((INotifyPropertyChanged)(SystemResources.Frame.Surface.BackgroundTransitionSelectorPosition))
                .PropertyChanged += OnBkgdTransitionSelectorOnPropertyChanged;
            ((INotifyPropertyChanged)(SystemResources.Frame.Surface.TransCutButtonLayout))
                .PropertyChanged += OnTransAutoCutLayoutChanged;
        }

        /// <summary>
        /// Un-Subscribe to the property change events on the Background Transition Selector Position
        /// and the Transition AutoCut/KeyTop Layout.
        /// </summary>
        private void UnsubscribeToPanelLayoutChanged()
        {
            ((INotifyPropertyChanged)(SystemResources.Frame.Surface.BackgroundTransitionSelectorPosition))
                .PropertyChanged -= OnBkgdTransitionSelectorOnPropertyChanged;
            ((INotifyPropertyChanged)(SystemResources.Frame.Surface.TransCutButtonLayout))
                .PropertyChanged -= OnTransAutoCutLayoutChanged;
        }

        /// <summary>
        /// On disconnect, removes the attach-button and widget-property handlers and empties the
        /// stripe and misc lists; on reconnect, adds the handlers again to the properties and
        /// widgets available at that moment.
        /// </summary>
        private void OnUpdatePanelConnection(object sender, PropertyChangedEventArgs e)
        {
            // Ordinal comparison, so only the exact property name IsPanelConnected triggers the
            // resubscription logic.
            if (e.PropertyName.Equals("IsPanelConnected", StringComparison.Ordinal))
            {
                // If panel has been disconnected, unsubscribe from all widget|attach properties events
                if (MMS_Window_Model.GetInstance().IsPanelConnected.Equals(false))
                {
                    UnSubscribeFromAttachButtonProperties();
                    UnSubscribeFromWidgetProperties();

                    // Clear liststripe & miscList
                    ViewModel.StripeListModel.Clear();
                    // The lists are cleared directly here, not through the UI update queue used by
                    // the other handlers.
                    ViewModel.MiscListModel.Clear();
                }
                else
                {
                    // The attach-button handlers come first, then the widget-property handlers,
                    // the same order used on disconnect.
                    SubscribeToAttachButtonProperties();
                    SubscribeToWidgetProperties();
                }
            }
        }

        /// <summary>
        /// Event handler when the buttons are changed by the port disconnecting and/or reconnecting
        /// </summary>
        private void OnUpdateAttachButtons(object sender, PropertyChangedEventArgs e)
        {
            // Both the enable and view properties share this handler, so a change to either queues
            // the same attach-button message.
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.UpdateAttachButtonMessage);
        }

        /// <summary>
        /// Callback from Panel event when widgets are added/removed
        /// </summary>
        private void OnUpdateWidgets(IList<Widget> widgets)
        {
            // The widgets argument is ignored; any addition or removal queues a refresh of the
            // whole widget list.
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.UpdateWidgetListMessage);
        }

        private void OnUpdateMacroProperty(object sender, PropertyChangedEventArgs e)
        {
            // The same message is queued whichever widget or slot raised the change.
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.UpdateMacroPropertyMessage);
        }

        /// <summary>
        /// Called only from OnMacroNamesListReady; queues a refresh of the macro list.
        /// </summary>
        private void OnUpdateMacroList()
        {
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.UpdateMacroListMessage);
        }

        /// <summary>
        /// Event when Background Transition selector has changed
        /// </summary>
        private void OnBkgdTransitionSelectorOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Queues a refresh whenever any property of the background transition selector
            // position changes.
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.UpdateBkgdSelectorMessage);
        }

        /// <summary>
        /// Event when Keytop or Transition Autocut modes have changed
        /// </summary>
        private void OnTransAutoCutLayoutChanged(object sender, PropertyChangedEventArgs e)
        {
            // Queues a refresh whenever any property of the transition cut button layout changes.
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.UpdateCutAutoMessage);
        }

        private void OnMacroNamesListReady(object sender, EventArgs e)
        {
            // The sender and event arguments are not used; readiness of the macro name list only
            // triggers a list refresh.
            OnUpdateMacroList();
        }

        /// <summary>
        /// Executed handler for Macro Attach event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">event arguments</param>
        protected void ExecuteMacroAttachmentSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Only commands raised from an MMS_Parameter_Group whose DataContext is a
                // WidgetModel change the selection; from any other source the command does
                // nothing.
                MMS_Parameter_Group widget = args.OriginalSource as MMS_Parameter_Group;
                if (widget != null)
                {
                    WidgetModel widgetModel = widget.DataContext as WidgetModel;
                    if (widgetModel != null)
                    {
                        // The command parameter's text is parsed case-sensitively as an
                        // E_MacroAttachType; for example "Post" selects the widget's
                        // PostMacroAttachment, a name that does not exist throws and is logged and
                        // rethrown, and an enum value other than the three cases leaves the
                        // selection unchanged.
                        switch ((E_MacroAttachType)Enum.Parse(typeof(E_MacroAttachType), args.Parameter.ToString()))
                        {
                            case E_MacroAttachType.Pre:
                                // The slot stored here is what ExecuteRegisterSelect,
                                // ExecuteMacroDetach and ExecuteMacroAttachmentDeselect act on,
                                // and SelectedMacroAttachType records which of the three slots it
                                // is.
                                ViewModel.SelectedMacroAttachment = widgetModel.PreMacroAttachment;
                                ViewModel.SelectedMacroAttachType = E_MacroAttachType.Pre;
                                break;
                            case E_MacroAttachType.Post:
                                ViewModel.SelectedMacroAttachment = widgetModel.PostMacroAttachment;
                                ViewModel.SelectedMacroAttachType = E_MacroAttachType.Post;
                                break;
                            case E_MacroAttachType.Replace:
                                ViewModel.SelectedMacroAttachment = widgetModel.ReplaceMacroAttachment;
                                ViewModel.SelectedMacroAttachType = E_MacroAttachType.Replace;
                                break;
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

        /// <summary>
        /// Event handler when a register number is selected
        /// </summary>
        private void ExecuteRegisterSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // The command parameter must be a Register.RegisterItem; otherwise the as cast
                // gives null and reading RegisterNumber throws, which is logged and rethrown.
                Register.RegisterItem registerItem = e.Parameter as Register.RegisterItem;
                int regNumber = registerItem.RegisterNumber;
                // With no slot selected, the chosen register is ignored.
                if (ViewModel.SelectedMacroAttachment != null)
                {
                    ViewModel.SelectedMacroAttachment.Attach(regNumber);
                }

                // The selection is cleared after every register pick, whether or not anything was
                // attached, so each attach needs a fresh slot selection.
                ViewModel.SelectedMacroAttachment = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Executed handler for Macro Detach event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void ExecuteMacroDetach(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Without a selected slot, the detach command does nothing; after a detach, the
                // selection is cleared.
                if (ViewModel.SelectedMacroAttachment != null)
                {
                    ViewModel.SelectedMacroAttachment.Detach();
                    ViewModel.SelectedMacroAttachment = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Executed handler for all Macro Attachments Remove event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void ExecuteAllAttachmentsRemove(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Title and message text come from the localization XML by XPath; the actual
                // clearing happens in OnDialogBoxClicked, not here.
                Dialog_Box box = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText,
                    LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroAttach/RemoveAllMacros").InnerText, MessageBoxButton.YesNo);
                box.messageTextBox.FontSize = 16;
                // The handler is added for each new dialog and removed by OnDialogBoxClicked
                // itself, so the handler never piles up across dialogs.
                box.DialogBoxClicked += OnDialogBoxClicked;
                // The main window owns the dialog and it stays topmost; ShowDialog blocks until
                // the user answers.
                box.Owner = Application.Current.MainWindow;
                box.Topmost = true;
                box.MMS_Icon = DialogBoxIcon.Confirmation;
                box.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Event handler when enable/disable macro attach button clicked
        /// </summary>
        private void ExecuteAttachEnableToggle(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Nothing happens if the property or its value is null; otherwise the value flips
                // between the strings ON and OFF.
                PanelDeviceProperty enableProperty = Panel.Instance.AttachmentsActive;
                if (enableProperty != null && enableProperty.Property != null)
                {
                    // The comparison is exact and case-sensitive: "ON" becomes "OFF", while "OFF"
                    // or any other text such as "on" becomes "ON".
                    if (enableProperty.Property.ToString().Equals("ON"))
                    {
                        enableProperty.Property = "OFF";
                    }
                    else
                    {
                        enableProperty.Property = "ON";
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Event handler when show/hide macro attach button clicked
        /// </summary>
        private void ExecuteShowAttachToggle(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Uses the same toggle rule as the enable button, applied to the AttachView
                // property: exactly "ON" becomes "OFF", and any other non-null value becomes "ON".
                PanelDeviceProperty showProperty = Panel.Instance.AttachView;
                if (showProperty != null && showProperty.Property != null)
                {
                    if (showProperty.Property.ToString().Equals("ON"))
                    {
                        showProperty.Property = "OFF";
                    }
                    else
                    {
                        showProperty.Property = "ON";
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// DeSelect button handler on Macro Catalog
        /// </summary>
        /// <param name="args"></param>
        protected void ExecuteMacroAttachmentDeselect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Clears the selected slot so that a following register pick or detach does
                // nothing.
                ViewModel.SelectedMacroAttachment = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the attachlist stripe to show
        /// </summary>
        /// <param name="itemControlName">name of stripe</param>
        /// <returns> items control to show</returns>
        private ItemsControl GetItemsControl(string itemControlName)
        {
            // FindName returns null for an unknown name, and the as cast returns null for an
            // element that is not an ItemsControl, so callers must check the result.
            ItemsControl itemsControl = FindName(itemControlName) as ItemsControl;
            return itemsControl;
        }

        /// <summary>
        /// Brings the ME stripe into view if user entered from submenu
        /// </summary>
        private void BringTabIntoView()
        {
            // The tab selected in SelectSubDelegation is applied to the tab control, and only when
            // it differs from the current index.
            TabControl itemTab = FindName("AttachTargetList_Tabs") as TabControl;
            if (itemTab != null)
            {
                if (!itemTab.SelectedIndex.Equals(ViewModel.SelectedTab))
                {
                    itemTab.SelectedIndex = ViewModel.SelectedTab;
                }
            }
        }

        /// <summary>
        /// Brings widget to be focused on into view if user entered from submenu
        /// </summary>
        private void BringWidgetToFocusIntoView()
        {
            // The ScrollViewer is captured by the Loaded and IsVisibleChanged handlers; until then
            // this method does nothing.
            if (ViewModel.MacroScrollViewer != null)
            {
                ScrollViewer scrollViewer = ViewModel.MacroScrollViewer;
                // The direct cast requires the viewer's content to be an ItemsPresenter, and
                // VisualTreeHelper.GetChild throws if the presenter has no visual child yet.
                ItemsPresenter presenter = (ItemsPresenter)scrollViewer.Content;
                VirtualizingWrapPanel vuWrapPanel = VisualTreeHelper.GetChild(presenter, 0) as VirtualizingWrapPanel;
                if (vuWrapPanel != null && ViewModel.WidgetToFocus != null)
                {
                    // Scrolling happens only when the first child is a VirtualizingWrapPanel and a
                    // target widget is set.
                    vuWrapPanel.BringItemIntoView(ViewModel.WidgetToFocus);
                }
            }
        }

        /// <summary>
        /// Gets the widget to be focused on if user entered from submenu
        /// </summary>
        /// <param name="widgetSID">widget SID to search for</param>
        /// <returns></returns>
        private WidgetModel GetWidgetToFocus(string widgetSID)
        {
            // Searches stripe lists in order and then the misc list; the first widget whose
            // PreMacroAttachment SID equals widgetSID wins, and null is returned when none
            // matches.
            WidgetModel widgetToFocus = null;
            for (int i = 0; i < ViewModel.StripeListModel.Count; i++)
            {
                foreach (WidgetModel widget in ViewModel.StripeListModel[i])
                {
                    if (widget.PreMacroAttachment.Macro.SID.Equals(widgetSID))
                    {
                        widgetToFocus = widget;
                        // The inner break leaves the current stripe, and the check below it stops
                        // the outer loop once a match is found.
                        break;
                    }
                }
                if (widgetToFocus != null)
                {
                    break;
                }
            }

            // The misc list is searched only when no stripe held the widget.
            if (widgetToFocus == null)
            {
                foreach (WidgetModel widget in ViewModel.MiscListModel)
                {
                    if (widget.PreMacroAttachment.Macro.SID.Equals(widgetSID))
                    {
                        widgetToFocus = widget;
                        break;
                    }
                }
            }

            return widgetToFocus;
        }

        /// <summary>
        /// Check whether widget is from the ME stripes
        /// </summary>
        /// <param name="groupID">widget group id</param>
        /// <returns></returns>
        private bool IsStripe(int groupID)
        {
            // Only group IDs 1 to 4 count as ME stripes; every other value, including 0 and
            // negatives, is treated as misc.
            if (groupID == 1)
            {
                return true;
            }
            else if (groupID == 2)
            {
                return true;
            }
            else if (groupID == 3)
            {
                return true;
            }
            else if (groupID == 4)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the list tab index from where the widget resides
        /// </summary>
        /// <param name="groupID">widget group id</param>
        /// <returns></returns>
        private int GetTabIndex(int groupID)
        {
            // For a stripe, the tab index is the group ID minus one; for example group 1 gives 0
            // and group 4 gives 3. Every other group gives 4.
            int index;
            if (IsStripe(groupID))
            {
                index = groupID - 1;
            }
            else
            {
                index = 4;
            }

            return index;
        }

        /// <summary>
        /// Dialog handler when "Cancel All Macro Attachments" is pressed
        /// </summary>
        /// <param name="sender">dialog box</param>
        /// <param name="e">dialog box event result</param>
        private void OnDialogBoxClicked(object sender, DialogBoxEventArgs e)
        {
            try
            {
                // Only a Yes answer clears the attachments on every module; any other result just
                // closes the dialog.
                if (e.Result == System.Windows.Forms.DialogResult.Yes)
                {
                    //Clears all macro attachments
                    Panel.Instance.ModuleList.ClearAllMacroAttachments();
                }
                // The handler is removed from the dialog whatever the answer was; sender must be a
                // Dialog_Box or the removal throws.
                Dialog_Box senderDialog = sender as Dialog_Box;
                senderDialog.DialogBoxClicked -= OnDialogBoxClicked;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Method to group all knob functionality. This method is called when a knob is rotated or a certain value is entered
        /// through keyboard.
        /// </summary>
        /// <param name="sender">Knob that has been rotated</param>
        /// <param name="Value">The value of the knob or new value</param>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                // The sender must be an MMS_Knob_Control; the knob that raised the value becomes
                // the master knob if it is not already.
                MMS_Knob_Control knob = (MMS_Knob_Control)sender;
                if (PageModel.MasterKnobControl != knob)
                {
                    PageModel.MasterKnobControl = knob;
                }

                // A hardware knob scrolls relative to its current value: with KnobValue 120 and
                // Interval 10, turning up scrolls to 130 and turning down to 110.
                // MacroScrollViewer must already be captured.
                if (knob.IsKnobHardware)
                {
                    Double increment = knob.IsValueIncrease ? knob.Interval : -knob.Interval;
                    ViewModel.MacroScrollViewer.ScrollToVerticalOffset(increment + Convert.ToDouble(knob.KnobValue));
                }
                else
                {
                    // A software knob or typed entry gives the vertical offset directly, converted
                    // to double.
                    ViewModel.MacroScrollViewer.ScrollToVerticalOffset(Convert.ToDouble(Value));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Event handler when widget-chosen by submenu is loaded. This widget is focused on if exists
        /// </summary>
        /// <param name="sender">vertical ScrollViewer that displays widget to be focused on</param>
        /// <param name="e">event args</param>
        private void OnScrollViewerLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Captures the viewer for BringWidgetToFocusIntoView, then scrolls to any widget a
                // submenu requested before the viewer existed.
                ScrollViewer scrollViewer = sender as ScrollViewer;
                ViewModel.MacroScrollViewer = scrollViewer;

                if (ViewModel.WidgetToFocus != null)
                {
                    BringWidgetToFocusIntoView();
                }

                // The handler removes itself so it runs once per viewer; later captures come from
                // OnScrollViewerIsVisibleChanged.
                scrollViewer.Loaded -= OnScrollViewerLoaded;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Event handler when widget-chosen by submenu is visible. This widget is focused on if exists
        /// </summary>
        /// <param name="sender">vertical ScrollViewer that displays widget to be focused on</param>
        /// <param name="e">event args</param>
        private void OnScrollViewerIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to visible captures the viewer, so the most recently shown
            // ScrollViewer is the one that scrolling and the knob use.
            Boolean isVisible = Convert.ToBoolean(e.NewValue); ;
            if (isVisible)
            {
                ScrollViewer scrollViewer = sender as ScrollViewer;
                ViewModel.MacroScrollViewer = scrollViewer;

                if (ViewModel.WidgetToFocus != null)
                {
                    BringWidgetToFocusIntoView();
                }
            }
        }

        /// <summary>
        /// Gets the subscribed page model
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                // Returns the same object as ViewModel, typed as the base page model.
                return _viewModel;
            }
            protected set
            {
                // The cast throws InvalidCastException for any value that is not a
                // MacroAttach_ViewModel.
                _viewModel = (MacroAttach_ViewModel)value;
            }
        }

        /// <summary>
        /// Gets the macro attach spicific page model
        /// </summary>
        public MacroAttach_ViewModel ViewModel
        {
            get
            {
                // Typed access to the same view model, used by every handler in this class for
                // selection, focus and list state.
                return _viewModel;
            }
        }
    }
}
