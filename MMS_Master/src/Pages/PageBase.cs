/*
 * Base class for the pages: it connects localization through a "lang" resource, routes hardware
 * input to the page model's knob controls, and offers helpers for global device lists and cached
 * device state. Input arrives three ways: shuttle keys through OnPreviewTextInput, once
 * InitializeInput has made the page focusable and loaded the key settings; knob and joystick
 * triggers through OnKnobHwTrigger; and panel knobs through OnPanelKnobTrigger. All three act on
 * PageModel.KnobControls and PageModel.MasterKnobControl. Joystick axes are remapped through three
 * index properties that follow JoyableControl's JoyableIndexChanged event. The Subscribe and
 * Unsubscribe pairs attach handlers to ListReady events on lists reached through
 * SystemResources.Frame, and the Reset methods call ResetState on device objects there, most of
 * them logging failures instead of throwing. Resubscribe and CleanUpResources call the overridable
 * foreground and background load and cleanup hooks in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using CsLib;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Models.KnobControls;
using UIShared.UIUpdate;
using RemoteAuxMapButton = Devices.RemAuxMapButton;
using JobManager = Devices.MacroManager;
using EMS.Interfaces.Pages;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Derived pages set PageModel and JoyableControl through protected setters, and each decides
    /// whether to call InitializeInput, SubscribeToSystemModel and the list helpers. The base only
    /// reads those members, so most of its handlers either check for null or let a catch log the
    /// failure instead of throwing.
    /// </summary>
    public class PageBase : UserControl
    {
        /// <summary>
        /// Registered without metadata, so both properties default to null and have no change
        /// callback.
        /// </summary>
        public static DependencyProperty NavigationPathProperty = DependencyProperty.Register("NavigationPath", typeof(string), typeof(PageBase));
        /// <summary>
        /// Registering with PageBase as owner makes the property available on every derived page,
        /// and each page instance keeps its own value. The CLR wrapper MenuTheme further down reads
        /// and writes it through this field.
        /// </summary>
        public static DependencyProperty MenuThemeProperty = DependencyProperty.Register("MenuTheme", typeof(string), typeof(PageBase));

        /// <summary>The page's title, as its XAML root names it.</summary>
        public string Title { get; set; }

        /// <summary>
        /// Set once by Dispose(bool) and never cleared, so the guard there turns every later call
        /// into an immediate return.
        /// </summary>
        private bool _isDisposed = false;
        /// <summary>
        /// Created with the page and used only by OnSystemModelPropertyChanged, which asks it for a
        /// system-model update message aimed at this page.
        /// </summary>
        private PageBaseUpdateUIMessageFactory _uiPageBaseUpdateMessageFactory = new PageBaseUpdateUIMessageFactory();

        /// <summary>
        /// As the base constructor it runs before any derived constructor body. By the time a
        /// derived page's own code runs, the Loaded handler is attached and "lang" has been looked
        /// up once.
        /// </summary>
        public PageBase()
        {
            try
            {
                // In the designer nothing here runs. The page then has no Loaded handler and no
                // language document, and all three joystick indexes stay at their zero defaults.
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    // This runs before the derived constructor body, so a derived page's
                    // InitializeComponent has not run yet. "lang" is therefore looked up before
                    // any resources from the derived XAML have been added.
                    InitializeLanguage();
                    // Attached once per page and never removed in this class. OnLoaded is virtual,
                    // so a derived override is what actually runs on each Loaded event.
                    Loaded += OnLoaded;
                    // No focus rectangle is drawn when OnLoaded gives the page keyboard focus.
                    this.FocusVisualStyle = null;

                    //Default values JoyableXIndex = 0, JoyableYIndex = 1, JoyableZIndex = 2
                    this._isJoyablePage = false;
                    this._isJoyZClickable = false;
                    // Identity mapping for OnKnobHwTrigger: axis 0 goes to knob 0, 1 to 1 and 2 to
                    // 2, until JoyableControl reports its own indexes.
                    this._joyableXIndex = 0;
                    this._joyableYIndex = 1;
                    this._joyableZIndex = 2;
                }
            }
            catch (Exception ex)
            {
                // Construction never fails from this block. A step that throws leaves the steps
                // after it undone, and the page is still created.
                LogManager.LogException(ex);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the object and releases its resources
        /// </summary>
        public void Dispose()
        {
            // Passes true to mark an explicit call. This class declares no finalizer, so nothing
            // here ever passes false.
            this.Dispose(true);
            // Explicit disposal has already run, so the runtime is told not to finalize this
            // object.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the object and releases its resources
        /// </summary>
        /// <param name="disposing">Specifies whether or not we are being called from the Dispose method or the destructor</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls are no-ops after the first. The base holds nothing of its own
            // to release; derived overrides that call base get the flag set here.
            if (this._isDisposed)
                return;

            if (disposing)
            {
            }

            // Set whether disposing is true or false, so after either path a later call stops at
            // the guard above.
            this._isDisposed = true;
        }

        #endregion //IDisposable Members

        #region Properties

        #region IsJoyablePage
        /// <summary>
        /// Backing field. The constructor sets it false, and afterwards only the protected setter
        /// below changes it.
        /// </summary>
        private bool _isJoyablePage;
        /// <summary>
        /// The setter is protected, so only the page itself or OnParamGroupChanged changes it.
        /// </summary>
        public virtual bool IsJoyablePage
        {
            get
            {
                return _isJoyablePage;
            }
            protected set
            {
                // The inequality check only avoids a redundant write. No change notification is
                // raised either way, so a binding on IsJoyablePage is not told when
                // OnParamGroupChanged flips it.
                if (_isJoyablePage != value)
                {
                    _isJoyablePage = value;
                }
            }
        }
        #endregion //IsJoyablePage

        #region IsJoyZClickable
        /// <summary>
        /// Backing field. Only the constructor and the protected setter below write it, and only
        /// the getter reads it.
        /// </summary>
        private bool _isJoyZClickable;
        /// <summary>
        /// Starts false from the constructor; only derived pages can change it.
        /// </summary>
        public bool IsJoyZClickable
        {
            get
            {
                return _isJoyZClickable;
            }
            protected set
            {
                // Same shape as IsJoyablePage's setter: a plain write with no change notification,
                // so a binding is not told of the change.
                if (_isJoyZClickable != value)
                {
                    _isJoyZClickable = value;
                }
            }
        }
        #endregion //IsJoyZClickable

        #region JoyableXIndex
        /// <summary>
        /// Target knob index for joystick axis 0. OnKnobHwTrigger rewrites an incoming knob.Index
        /// of 0 to this value.
        /// </summary>
        private int _joyableXIndex;
        /// <summary>
        /// Virtual, and OnKnobHwTrigger reads it through the property. A derived page that
        /// overrides the getter therefore decides the X remap, whatever OnJoyableIndexChanged
        /// passes to the setter.
        /// </summary>
        public virtual int JoyableXIndex
        {
            get
            {
                return _joyableXIndex;
            }
            protected set
            {
                // Any int is accepted, including negatives. A value outside KnobControls only
                // shows up later, when OnKnobHwTrigger's bounds check drops the remapped knob with
                // a debug log.
                _joyableXIndex = value;
            }
        }
        #endregion //JoyableXIndex

        #region JoyableYIndex
        /// <summary>
        /// Target knob index for joystick axis 1; the constructor default is 1, so the axis maps to
        /// itself until JoyableControl reports otherwise.
        /// </summary>
        private int _joyableYIndex;
        /// <summary>
        /// Virtual like JoyableXIndex. OnKnobHwTrigger maps an incoming joystick index of 1 to
        /// whatever this getter returns at that moment.
        /// </summary>
        public virtual int JoyableYIndex
        {
            get
            {
                return _joyableYIndex;
            }
            protected set
            {
                _joyableYIndex = value;
            }
        }
        #endregion //JoyableYIndex

        #region JoyableZIndex
        /// <summary>
        /// Target knob index for joystick axis 2; the constructor default is 2.
        /// </summary>
        private int _joyableZIndex;
        /// <summary>
        /// Read once per joystick trigger with index 2. A new value arrives only through
        /// OnJoyableIndexChanged or a derived call to the protected setter.
        /// </summary>
        public virtual int JoyableZIndex
        {
            get
            {
                return _joyableZIndex;
            }
            protected set
            {
                _joyableZIndex = value;
            }
        }
        #endregion //JoyableZIndex

        #region JoyableControl
        /// <summary>
        /// The model that reports the page-specific joystick indexes. It is null until a derived
        /// page assigns it; while it is null, the three indexes keep their constructor defaults or
        /// the values last copied.
        /// </summary>
        private IJoyableKnobModel _joyableControl;
        /// <summary>
        /// This should only be set in the PageModel
        /// </summary>
        public IJoyableKnobModel JoyableControl
        {
            get
            {
                return _joyableControl;
            }
            protected set
            {
                // Assigning the same instance again attaches nothing, so the handler is subscribed
                // once per distinct instance. A null assignment clears the field without
                // subscribing. Indexes are not copied on assignment: the page keeps its previous
                // indexes until the new control raises JoyableIndexChanged.
                if (_joyableControl != value)
                {
                    _joyableControl = value;
                    if (_joyableControl != null)
                    {
                        _joyableControl.JoyableIndexChanged += OnJoyableIndexChanged;
                    }
                }
            }
        }

        /// <summary>
        /// The event carries no values, so the handler rereads all three indexes from the current
        /// JoyableControl each time it fires.
        /// </summary>
        private void OnJoyableIndexChanged()
        {
            // With JoyableControl cleared to null, an event leaves the page's indexes where they
            // were, and the next joystick input is still remapped with them.
            if (this.JoyableControl != null)
            {
                // All three indexes are copied on every change event, whichever one actually
                // changed.
                this.JoyableXIndex = this.JoyableControl.JoyableXIndex;
                this.JoyableYIndex = this.JoyableControl.JoyableYIndex;
                this.JoyableZIndex = this.JoyableControl.JoyableZIndex;
            }
        }

        /// <summary>
        /// pouType is passed on to JoyableControl untouched; the base does nothing else with it.
        /// With no JoyableControl, the only effect is the new IsJoyablePage value.
        /// </summary>
        protected virtual void OnParamGroupChanged(bool joyable, int pouType)
        {
            // The joyable flag is updated first and pushed to JoyableControl before
            // OnParamGroupChanged(pouType). The control therefore sees the new flag while it
            // handles the group change. IsJoyablePage is virtual, and the value pushed is whatever
            // its getter returns, which an override may make differ from joyable.
            this.IsJoyablePage = joyable;
            if (JoyableControl != null)
            {
                JoyableControl.JoyablePage = IsJoyablePage;
                JoyableControl.OnParamGroupChanged(pouType);
            }
        }
        #endregion //JoyableControl

        // levelTurned for support shuttle pro
        private int _levelTurned = 0;

        // XmlDocument contains setting for shuttle pro
        private XmlDocument _shuttleProSettings;
        /// <summary>
        /// Public so it can run again after construction. Each successful call leaves "lang" in
        /// this page's own Resources pointing at a provider whose Document is LocalizationMgr's
        /// current document.
        /// </summary>
        public void InitializeLanguage()
        {
            try
            {
                // The indexer only searches this page's own resource dictionary, not its parents'.
                // The as-cast yields null both when "lang" is absent and when it holds something
                // other than an XmlDataProvider; either way the else branch is skipped.
                XmlDataProvider dataProvider = this.Resources["lang"] as XmlDataProvider;
                // Taken when "lang" is missing or holds an object of another type. In the latter
                // case the old entry is overwritten below by the object from
                // MMS_XmlDataProvider.The.
                if (dataProvider == null)
                {
                    // The provider taken from MMS_XmlDataProvider.The gets the current
                    // localization document before it is stored under "lang".
                    MMS_Master.DataProvider.MMS_XmlDataProvider dataProviderObj = MMS_Master.DataProvider.MMS_XmlDataProvider.The;
                    dataProviderObj.Document = LocalizationMgr.Instance.Document;
                    // Written after Document is set, so a binding that resolves "lang" at this
                    // moment finds a provider that already holds the document.
                    this.Resources["lang"] = dataProviderObj;
                }
                else
                {
                    // Reassigning Document makes bindings on "lang" refresh, so calling this again
                    // after a language change updates the page text.
                    dataProvider.Document = LocalizationMgr.Instance.Document;
                }
            }
            catch (Exception ex)
            {
                // Logged only. The exception stays inside this method, so the constructor still
                // goes on to attach Loaded and set the joystick defaults.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The constructor does not call this; a page must call it to receive shuttle input.
        /// UserControl is not focusable by default, and setting Focusable here is what lets Focus()
        /// in OnLoaded succeed. That puts the page on the PreviewTextInput route. For OnLoaded's
        /// Focus to take effect, this must run before the page is loaded. Each call adds another
        /// PreviewTextInput subscription, so a second call would process every key twice: two steps
        /// per ring key.
        /// </summary>
        public void InitializeInput()
        {
            try
            {
                // initialize support shuttle pro
                this.Focusable = true;
                this.PreviewTextInput += OnPreviewTextInput;
                // Runs after the handler is attached. If Get throws or returns null, the handler
                // stays attached with no settings, and OnPreviewTextInput then logs a warning on
                // every key.
                _shuttleProSettings = MenuMgr.Instance.Get("ShuttlePro");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Many members here dereference PageModel. Until a derived page sets it, knob and shuttle
        /// input is dropped or only logged.
        /// </summary>
        public virtual PageModelBase PageModel { get; protected set; }

        /// <summary>
        /// XAML and bindings call SetValue directly and bypass this wrapper. Logic added to these
        /// accessors would not run for them.
        /// </summary>
        public string NavigationPath
        {
            get
            {
                // Registered without a default, so the cast yields null until something sets the
                // value.
                return (string)GetValue(PageBase.NavigationPathProperty);
            }
            set
            {
                SetValue(PageBase.NavigationPathProperty, value);
            }
        }

        /// <summary>
        /// Same rule as NavigationPath: only code calling the property runs these accessors.
        /// </summary>
        public string MenuTheme
        {
            get
            {
                // Null until set, for the same reason as NavigationPath, because MenuThemeProperty
                // was also registered without a default.
                return (string)GetValue(PageBase.MenuThemeProperty);
            }
            set
            {
                SetValue(PageBase.MenuThemeProperty, value);
            }
        }

        /// <summary>
        /// An override that does not call base.OnLoaded must request focus itself; otherwise
        /// shuttle keys never reach the page's PreviewTextInput handler.
        /// </summary>
        protected virtual void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Focus does nothing and returns false unless the page is focusable, visible and
            // enabled (see InitializeInput). Without focus, the shuttle keys never reach
            // OnPreviewTextInput.
            this.Focus();
        }

        #endregion // Properties

        // allow move focus on page and deal with shuttle pro
        private void OnPreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Settings come only from InitializeInput. A page that never called it, or whose
            // settings came back null, logs a warning on every text input and ignores it.
            if (_shuttleProSettings == null)
            {
                // Logged at warn level once per text input. A page without settings that receives
                // typing therefore writes this line for every character.
                LogNut.LogManager.Warn("No shuttle pro settings xml loaded");
                return;
            }
            try
            {
                // -1 means no knob-select key matched. Values 0 to 4 select KnobControls[0] to
                // [4], so the page model must hold at least five entries for all five keys to
                // work. A shorter array makes the indexing throw, and the key is only logged.
                int knobIndex = -1;
                // Signed ring position of the matched key, from -7 to 7. 0 means the key was not a
                // ring key.
                int levelTurn = 0;
                // Keys are compared with the composition's SystemText in this fixed order, and the
                // first match wins. Two settings that share a key leave the later one unreachable.
                // Every setting checked before the match must exist in the XML: a missing node
                // makes InnerText throw, the catch below logs it and the key is dropped. The
                // center key only clears _levelTurned back to 0, so the next ring key of either
                // sign steps. A key that matches nothing leaves knobIndex at -1 and levelTurn at
                // 0, and nothing happens.
                if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='KnobControl_1']/Key").InnerText)
                    knobIndex = 0;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='KnobControl_2']/Key").InnerText)
                    knobIndex = 1;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='KnobControl_3']/Key").InnerText)
                    knobIndex = 2;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='KnobControl_4']/Key").InnerText)
                    knobIndex = 3;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='KnobControl_5']/Key").InnerText)
                    knobIndex = 4;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Center_Value']/Key").InnerText)
                    _levelTurned = 0;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Increase_Value_1']/Key").InnerText)
                    levelTurn = 1;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Increase_Value_2']/Key").InnerText)
                    levelTurn = 2;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Increase_Value_3']/Key").InnerText)
                    levelTurn = 3;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Increase_Value_4']/Key").InnerText)
                    levelTurn = 4;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Increase_Value_5']/Key").InnerText)
                    levelTurn = 5;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Increase_Value_6']/Key").InnerText)
                    levelTurn = 6;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Increase_Value_7']/Key").InnerText)
                    levelTurn = 7;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Decrease_Value_1']/Key").InnerText)
                    levelTurn = -1;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Decrease_Value_2']/Key").InnerText)
                    levelTurn = -2;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Decrease_Value_3']/Key").InnerText)
                    levelTurn = -3;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Decrease_Value_4']/Key").InnerText)
                    levelTurn = -4;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Decrease_Value_5']/Key").InnerText)
                    levelTurn = -5;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Decrease_Value_6']/Key").InnerText)
                    levelTurn = -6;
                else if (e.SystemText == _shuttleProSettings.SelectSingleNode("/Settings/Setting[Type='Decrease_Value_7']/Key").InnerText)
                    levelTurn = -7;
                // The chain above sets at most one of levelTurn and knobIndex, so one key press
                // runs at most one action.
                if (levelTurn != 0)
                {
                    // A ring key steps only when its position is at or beyond the last position
                    // that stepped in the same direction. For example, starting from rest
                    // (_levelTurned 0), keys for +1, +3, +2 and +4 arrive. +1 steps and stores 1,
                    // +3 steps and stores 3, +2 is ignored because 2 < 3, and +4 steps and stores
                    // 4, so there are three steps in all. Each step is exactly ±1, however far the
                    // ring is turned. An equal position steps again, so repeated keys at a held
                    // position keep stepping.
                    if (levelTurn < 0)
                    {
                        // Negative side of the same rule. After -3 has been stored, a -2 key is
                        // ignored because -2 > -3, and a -5 key steps and stores -5. A key of the
                        // opposite sign always passes: after a stored +4, a -1 key satisfies -1 <=
                        // 4 and steps down at once.
                        if (levelTurn <= _levelTurned)
                        {
                            // Needs PageModel and its MasterKnobControl to be set. A null in
                            // either throws and is only logged, and _levelTurned is then left
                            // unchanged.
                            PageModel.MasterKnobControl.IncreaseKnobValue(-1);
                            _levelTurned = levelTurn;
                        }
                    }
                    else
                    {
                        // Positive side of the rule. After a stored 5, another +5 steps again and
                        // a +4 is ignored. Stepping resumes once the stored value drops to 4 or
                        // lower, as a center key or any negative key does.
                        if (levelTurn >= _levelTurned)
                        {
                            // Always a step of 1, whatever levelTurn is. How far the knob value
                            // moves per unit is up to MasterKnobControl.
                            PageModel.MasterKnobControl.IncreaseKnobValue(1);
                            _levelTurned = levelTurn;
                        }
                    }
                }
                else if (knobIndex != -1)
                {
                    // Selecting only changes which control MasterKnobControl points at; no value
                    // changes here. A null or disabled entry is ignored, and the previous master
                    // knob stays in place for later ring steps.
                    if (this.PageModel.KnobControls[knobIndex] != null)
                    {
                        // Only IsEnabled is checked, not IsVisible, so an enabled control that is
                        // hidden can still become master through the shuttle.
                        if (this.PageModel.KnobControls[knobIndex].IsEnabled)
                            PageModel.MasterKnobControl = this.PageModel.KnobControls[knobIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookups or model calls is logged and the key is dropped.
                // e.Handled is never set here, so the text input continues on its normal route.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Not called from this class; a derived page calls it and later UnsubscribeToSystemModel.
        /// There is no try here, so a null anywhere along
        /// SystemResources.Frame.SystemSwitcher_Global throws to the caller.
        /// </summary>
        public void SubscribeToSystemModel()
        {
            // Each call adds another subscription. Pair every call with UnsubscribeToSystemModel,
            // or the page is updated several times per change and kept reachable from the global
            // model.
            SystemResources.Frame.SystemSwitcher_Global.SystemModel.PropertyChanged += OnSystemModelPropertyChanged;
            // Runs the handler once at once with the current model, so the page is updated without
            // waiting for the next change. The handler does not read the property name in the
            // event args.
            OnSystemModelPropertyChanged(SystemResources.Frame.SystemSwitcher_Global.SystemModel, new System.ComponentModel.PropertyChangedEventArgs("SystemModel"));
        }

        public void UnsubscribeToSystemModel()
        {
            // Removing a handler that is not attached does nothing, and one call removes one
            // subscription. After two Subscribe calls, two Unsubscribe calls are needed to detach
            // the page fully.
            SystemResources.Frame.SystemSwitcher_Global.SystemModel.PropertyChanged -= OnSystemModelPropertyChanged;
        }

        /// <summary>
        /// The Subscribe and Unsubscribe helpers log failures instead of throwing, so a caller
        /// cannot tell whether a handler was attached. Removal matches by target and method, so a
        /// newly built delegate for the same method on the same instance detaches the earlier one.
        /// While attached, the event source keeps the page reachable.
        /// </summary>
        public void SubscribeToLogicalSources(EventHandler listReadyHandler)
        {
            try
            {
                // LogicalSources is looked up at call time, so the handler attaches to whichever
                // list object ListCollection returns now. If that property later returns a
                // different object, the handler is not on it.
                SystemResources.Frame.ListCollection.LogicalSources.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromLogicalSources(EventHandler listReadyHandler)
        {
            try
            {
                // Needs a delegate for the same method and target as the one subscribed. Passing a
                // different method removes nothing and leaves the original attached.
                SystemResources.Frame.ListCollection.LogicalSources.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// nIndex is one-based, from 1 to 4. The out-of-range throw is caught by this method's own
        /// catch, so a bad index is only logged and nothing is subscribed.
        /// </summary>
        public void SubscribeToMuViewerInput(EventHandler listReadyHandler, int nIndex)
        {
            try
            {
                // Checked before the switch, so every index that reaches it matches one case. For
                // example, 0 or 5 never reaches the switch, and nothing is attached.
                if ((nIndex < 1) || (nIndex > 4))
                {
                    // Thrown only to reach the catch below, which logs the message with the
                    // rejected index; the caller sees no exception.
                    throw new InvalidOperationException("SubscribeToMuViewerInput: Wrong Index: " + nIndex);
                }
                Devices.IItemList list = null;
                switch (nIndex)
                {
                    case 1:
                        // Index 1 selects MultiViewerInputList1, 2 the second list, and so on up
                        // to 4. The number plays no further part after this choice.
                        list = SystemResources.Frame.ListCollection.MultiViewerInputList1;
                        break;
                    case 2:
                        list = SystemResources.Frame.ListCollection.MultiViewerInputList2;
                        break;
                    case 3:
                        list = SystemResources.Frame.ListCollection.MultiViewerInputList3;
                        break;
                    case 4:
                        list = SystemResources.Frame.ListCollection.MultiViewerInputList4;
                        break;
                }
                // If the selected list property returns null, this throws NullReferenceException,
                // which the same catch logs like an index error.
                list.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same one-based range as SubscribeToMuViewerInput. A bad index is logged and nothing is
        /// removed.
        /// </summary>
        public void UnsubscribeFromMuViewerInput(EventHandler listReadyHandler, int nIndex)
        {
            try
            {
                // Must be given the same index as the matching subscribe call. A different index
                // looks in another list, where removing the handler does nothing, and the original
                // stays attached.
                if ((nIndex < 1) || (nIndex > 4))
                {
                    throw new InvalidOperationException("UnsubscribeFromMuViewerInput: Wrong Index: " + nIndex);
                }
                Devices.IItemList list = null;
                switch (nIndex)
                {
                    case 1:
                        list = SystemResources.Frame.ListCollection.MultiViewerInputList1;
                        break;
                    case 2:
                        list = SystemResources.Frame.ListCollection.MultiViewerInputList2;
                        break;
                    case 3:
                        list = SystemResources.Frame.ListCollection.MultiViewerInputList3;
                        break;
                    case 4:
                        list = SystemResources.Frame.ListCollection.MultiViewerInputList4;
                        break;
                }
                list.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToSWPWSources(EventHandler listReadyHandler)
        {
            try
            {
                // Like every helper pair in this block, this reads the list through
                // SystemResources.Frame at call time. Subscribing twice with the same handler
                // attaches it twice, so it then runs twice for each ListReady.
                SystemResources.Frame.ListCollection.SWPWSources.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromSWPWSources(EventHandler listReadyHandler)
        {
            try
            {
                // Removes one attachment of the handler, even if it was attached more than once. A
                // handler that is not attached is ignored by the event.
                SystemResources.Frame.ListCollection.SWPWSources.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToSourcesAdjust(EventHandler listReadyHandler)
        {
            try
            {
                // One method attached to several lists through different helpers runs once for
                // each ListReady of each list it is on.
                SystemResources.Frame.ListCollection.SourcesAdjust.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromSourcesAdjust(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.SourcesAdjust.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        // engineering prefs
        public void SubscribeToEngineeringSources(EventHandler listReadyHandler)
        {
            try
            {
                // EngSourceList lives under ListCollection, like most lists here. Only the image
                // lists, RMEMNameList and EDPMEMEMNameList are read from Frame directly.
                SystemResources.Frame.ListCollection.EngSourceList.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromEngineeringSources(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.EngSourceList.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToDesiredLogicalDevices(EventHandler listReadyHandler)
        {
            try
            {
                // A failure here, for example a null DesiredLogicalDevices, is logged and the
                // handler is simply not attached. The caller gets no error back.
                SystemResources.Frame.ListCollection.DesiredLogicalDevices.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromDesiredLogicalDevices(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.DesiredLogicalDevices.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToRouterSources(EventHandler listReadyHandler)
        {
            try
            {
                // RouterSources and NewRouterSources are separate lists with separate helpers;
                // attaching to one does not attach to the other.
                SystemResources.Frame.ListCollection.RouterSources.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromRouterSources(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.RouterSources.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToNewRouterSources(EventHandler listReadyHandler)
        {
            try
            {
                // Pair this with UnsubscribeFromNewRouterSources. UnsubscribeFromRouterSources
                // removes from the other list and would leave this handler attached.
                SystemResources.Frame.ListCollection.NewRouterSources.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromNewRouterSources(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.NewRouterSources.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToReservedImages(EventHandler listReadyHandler)
        {
            try
            {
                // ReservedListReady is a different event from the ListReady used by
                // SubscribeToImageList, though both are on Frame.ImageList. A handler that needs
                // both must go through both helpers.
                SystemResources.Frame.ImageList.ReservedListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromReservedImages(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ImageList.ReservedListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToImageList(EventHandler listReadyHandler)
        {
            try
            {
                // Reached from Frame.ImageList, not from ListCollection; the reserved-list event
                // has its own helper above.
                SystemResources.Frame.ImageList.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromImageList(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ImageList.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToJobs(EventHandler listReadyHandler)
        {
            try
            {
                // Attaches to ListCollection.JobList; MacroNameList has its own helper further
                // down.
                SystemResources.Frame.ListCollection.JobList.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromJobs(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.JobList.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToEMEMNames(EventHandler listReadyHandler)
        {
            try
            {
                // EMEMNames is under ListCollection, while RMEMNameList and EDPMEMEMNameList in
                // the next helpers are read straight from Frame.
                SystemResources.Frame.ListCollection.EMEMNames.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromEMEMNames(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.EMEMNames.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToMacroNames(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.MacroNameList.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromMacroNames(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.MacroNameList.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToRMEMNames(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.RMEMNameList.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromRMEMNames(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.RMEMNameList.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToEDPMEMEM(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.EDPMEMEMNameList.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromEDPMEMEM(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.EDPMEMEMNameList.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToResourceAllocation(EventHandler listReadyHandler)
        {
            try
            {
                // Attaches to the ResourceAllocation list under ListCollection. As with the
                // others, a null list only produces a log entry.
                SystemResources.Frame.ListCollection.ResourceAllocation.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromResourceAllocation(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.ResourceAllocation.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToMEAcquire(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.AcquireMEList.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnsubscribeFromMEAcquire(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.AcquireMEList.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToCameraSource(EventHandler listReadyHandler)
        {
            try
            {
                // CameraSourceList is also the list that ResetCameraSourcesState walks while
                // holding its DataLock.
                SystemResources.Frame.ListCollection.CameraSourceList.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SubscribeToCameraSource(EventHandler listReadyHandler, System.Windows.Threading.Dispatcher dispatcher)
        {
            try
            {
                SystemResources.Frame.ListCollection.CameraSourceList.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnSubscribeFromCameraSource(EventHandler listReadyHandler)
        {
            try
            {
                // Removes from the CameraSourceList event, whichever subscribe overload attached
                // the handler.
                SystemResources.Frame.ListCollection.CameraSourceList.ListReady -= listReadyHandler;
            }

            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The Reset methods below call ResetState on cached device objects. Each try covers its
        /// whole loop, so the first failure skips the remaining items of that method but not later
        /// Reset calls.
        /// </summary>
        /// <summary>
        /// Resets the state of the page's model, so it reads everything anew from the switcher.
        /// </summary>
        public void ResetPageState()
        {
            try
            {
                // Skipped quietly while PageModel is null. This is the only Reset method that
                // works on the page's own model; every other one reaches into
                // SystemResources.Frame.
                if (PageModel != null)
                {
                    PageModel.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMEState()
        {
            try
            {
                // Resets each ME's own state only. Its keyers, paths and partitions have separate
                // Reset methods below.
                foreach (var me in SystemResources.Frame.ME)
                {
                    me.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetKeyerState()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    // The order is ME by ME: every keyer of the first ME is reset before any keyer
                    // of the next.
                    foreach (var keyer in me.Keyers)
                    {
                        keyer.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetBackgroundState()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var bkgd in me.Bkgds)
                    {
                        // Every entry of Bkgds must be a Devices.Bkgd. Any other type throws
                        // InvalidCastException, and the catch ends the loop for the entries after
                        // it.
                        var b = (Devices.Bkgd) bkgd;
                        b.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetPartitionStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    // ME partitions only; EDPM partitions are reset by ReseteDPMPartitionStates.
                    foreach (var part in me.Partitions)
                    {
                        part.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMEABUPathState()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var path in me.ABUPath)
                    {
                        // Each ABU path resets its own state and then its video processing path.
                        path.State.ResetState();
                        // Each ABU path must have a VideoProcPath. A null one throws after that
                        // path's own state has been reset, and the remaining paths and MEs are
                        // skipped.
                        path.VideoProcPath.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMEWipePathState()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var path in me.WipePath)
                    {
                        // Six resets per wipe path: the path itself, then five fixed sub-paths.
                        // ReseteDPMWipePathState repeats the same six for the EDPM wipe paths.
                        path.State.ResetState();
                        path.AspectOrRotatePath.State.ResetState();
                        path.PosPath.State.ResetState();
                        path.ModPath.State.ResetState();
                        path.SplitsPath.State.ResetState();
                        path.PatMixPath.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMEKeyerPathState()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var path in me.KeyerPath)
                    {
                        // All fixed sub-paths are reset first, then each entry of the five
                        // per-path lists. An empty list simply resets nothing.
                        path.State.ResetState();
                        path.VideoProcPath.State.ResetState();
                        path.KeyerWipePath.State.ResetState();
                        path.BoxGenPath.State.ResetState();
                        path.OpacityPath.State.ResetState();
                        path.SetupPath.State.ResetState();
                        path.PstPtnSizePath.State.ResetState();
                        path.PstPtnBorderPath.State.ResetState();
                        path.PstPtnWashPath.State.ResetState();
                        path.BLineWashPath.State.ResetState();
                        path.BLineSetupPath.State.ResetState();
                        path.MatFillWashPath.State.ResetState();
                        path.ShadowPath.State.ResetState();
                        path.GlowPath.State.ResetState();

                        // The five lists run in fixed order, MaskSetupPath first and
                        // MatFillColorPath last. With two entries in each list, a keyer path gets
                        // 14 + 10 = 24 resets.
                        foreach (var maskSetup in path.MaskSetupPath)
                        {
                            maskSetup.State.ResetState();
                        }
                        foreach (var chroma in path.ChromaPath)
                        {
                            chroma.State.ResetState();
                        }
                        foreach (var pstPtnColor in path.PstPtnColorPath)
                        {
                            pstPtnColor.State.ResetState();
                        }
                        foreach (var bLineColor in path.BLineColorPath)
                        {
                            bLineColor.State.ResetState();
                        }
                        foreach (var matFillColor in path.MatFillColorPath)
                        {
                            matFillColor.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSourceRulesStates()
        {
            try
            {
                // The loop variable is named me, but it walks SourcesRulesHold entries under
                // SourceRule.
                foreach (var me in SystemResources.Frame.SourceRule.SourcesRulesHold)
                {
                    me.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMETranPathState()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var path in me.TranPath)
                    {
                        // The transition path and its ramp are reset before the border, matte
                        // colour and matte wash lists.
                        path.State.ResetState();
                        // Every TranPath entry must have a TransRampPath. A null one throws before
                        // that path's border, matte colour and matte wash lists are reached.
                        path.TransRampPath.State.ResetState();

                        foreach (var border in path.BorderPath)
                        {
                            border.State.ResetState();
                        }
                        foreach (var matteColor in path.MatteColorPath)
                        {
                            matteColor.State.ResetState();
                        }
                        foreach (var matteWash in path.MatteWashPath)
                        {
                            matteWash.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMEGlobalTEPathState()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var path in me.GlobalTEPath)
                    {
                        // Twelve resets per global TE path: the path and eleven fixed sub-paths.
                        // TEPath in the next method has the same eleven plus Skew, Crop, Corner,
                        // Interp, Shadow, Kurl and SplitMirrors.
                        path.State.ResetState();
                        path.LocatePath.State.ResetState();
                        path.RotatePath.State.ResetState();
                        path.SourceSpinXPath.State.ResetState();
                        path.SourceSpinYPath.State.ResetState();
                        path.SourceSpinZPath.State.ResetState();
                        path.TargetSpinXPath.State.ResetState();
                        path.TargetSpinYPath.State.ResetState();
                        path.TargetSpinZPath.State.ResetState();
                        path.AspectPath.State.ResetState();
                        path.PerspPath.State.ResetState();
                        path.PostXformPath.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMETEPathState()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var path in me.TEPath)
                    {
                        // Nineteen resets per TE path. A failure at any sub-path skips the
                        // remaining sub-paths of this path and every later path and ME.
                        path.State.ResetState();
                        path.LocatePath.State.ResetState();
                        path.RotatePath.State.ResetState();
                        path.SourceSpinXPath.State.ResetState();
                        path.SourceSpinYPath.State.ResetState();
                        path.SourceSpinZPath.State.ResetState();
                        path.TargetSpinXPath.State.ResetState();
                        path.TargetSpinYPath.State.ResetState();
                        path.TargetSpinZPath.State.ResetState();
                        path.SkewPath.State.ResetState();
                        path.AspectPath.State.ResetState();
                        path.PerspPath.State.ResetState();
                        path.PostXformPath.State.ResetState();
                        path.CropPath.State.ResetState();
                        path.CornerPath.State.ResetState();
                        path.InterpPath.State.ResetState();
                        path.ShadowPath.State.ResetState();
                        path.KurlPath.State.ResetState();
                        path.SplitMirrorsPath.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMWipePathState()
        {
            try
            {
                // Walks Frame.EDPM instead of Frame.ME; the per-path steps match
                // ResetMEWipePathState.
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var path in edpm.WipePath)
                    {
                        path.State.ResetState();
                        path.AspectOrRotatePath.State.ResetState();
                        path.PosPath.State.ResetState();
                        path.ModPath.State.ResetState();
                        path.SplitsPath.State.ResetState();
                        path.PatMixPath.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMKeyerPathState()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var path in edpm.eDPMKeyerPath)
                    {
                        // Twelve fixed sub-states are reset per EDPM keyer path, then three lists:
                        // MaskSetupPath, ChromaPath and MatFillColorPath.
                        path.State.ResetState();
                        path.VideoProcPath.State.ResetState();
                        path.KeyerWipePath.State.ResetState();
                        path.BoxGenPath.State.ResetState();
                        path.OpacityPath.State.ResetState();
                        path.SetupPath.State.ResetState();
                        path.PstPtnSizePath.State.ResetState();
                        path.PstPtnBorderPath.State.ResetState();
                        path.PstPtnWashPath.State.ResetState();
                        path.MatFillWashPath.State.ResetState();
                        path.ShadowPath.State.ResetState();
                        path.GlowPath.State.ResetState();

                        foreach (var maskSetup in path.MaskSetupPath)
                        {
                            maskSetup.State.ResetState();
                        }
                        foreach (var chroma in path.ChromaPath)
                        {
                            chroma.State.ResetState();
                        }
                        foreach (var matFillColor in path.MatFillColorPath)
                        {
                            matFillColor.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMGlobalTEPathState()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var path in edpm.GlobalTEPath)
                    {
                        // Same twelve resets as ResetMEGlobalTEPathState, applied to each EDPM's
                        // GlobalTEPath entries.
                        path.State.ResetState();
                        path.LocatePath.State.ResetState();
                        path.RotatePath.State.ResetState();
                        path.SourceSpinXPath.State.ResetState();
                        path.SourceSpinYPath.State.ResetState();
                        path.SourceSpinZPath.State.ResetState();
                        path.TargetSpinXPath.State.ResetState();
                        path.TargetSpinYPath.State.ResetState();
                        path.TargetSpinZPath.State.ResetState();
                        path.AspectPath.State.ResetState();
                        path.PerspPath.State.ResetState();
                        path.PostXformPath.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMTEPathState()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var path in edpm.TEPath)
                    {
                        // Same nineteen resets as ResetMETEPathState, applied to each EDPM's
                        // TEPath entries.
                        path.State.ResetState();
                        path.LocatePath.State.ResetState();
                        path.RotatePath.State.ResetState();
                        path.SourceSpinXPath.State.ResetState();
                        path.SourceSpinYPath.State.ResetState();
                        path.SourceSpinZPath.State.ResetState();
                        path.TargetSpinXPath.State.ResetState();
                        path.TargetSpinYPath.State.ResetState();
                        path.TargetSpinZPath.State.ResetState();
                        path.SkewPath.State.ResetState();
                        path.AspectPath.State.ResetState();
                        path.PerspPath.State.ResetState();
                        path.PostXformPath.State.ResetState();
                        path.CropPath.State.ResetState();
                        path.CornerPath.State.ResetState();
                        path.InterpPath.State.ResetState();
                        path.ShadowPath.State.ResetState();
                        path.KurlPath.State.ResetState();
                        path.SplitMirrorsPath.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetBkgdPathState()
        {
            try
            {
                foreach (var bkgd in SystemResources.Frame.BckgdGen)
                {
                    // For each generator, every colour path is reset before any wash path. Across
                    // generators, the order is the order of BckgdGen.
                    foreach (var path in bkgd.BkgdColorPath)
                    {
                        path.State.ResetState();
                    }
                    foreach (var path in bkgd.BkgdWashPath)
                    {
                        path.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMBkgdPathState()
        {
            try
            {
                // Same walk over EdpmBckgdGen, the EDPM background generators.
                foreach (var bkgd in SystemResources.Frame.EdpmBckgdGen)
                {
                    foreach (var path in bkgd.BkgdColorPath)
                    {
                        path.State.ResetState();
                    }
                    foreach (var path in bkgd.BkgdWashPath)
                    {
                        path.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetAuxPathState()
        {
            try
            {
                foreach (var aux in SystemResources.Frame.AuxVVKs)
                {
                    // Only each aux's VideoProcPath is reset here; ResetAuxVVKsState resets the
                    // AuxVVKs entries themselves.
                    aux.VideoProcPath.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSurfacePanelMappingButtonState()
        {
            try
            {
                // Four crossbar sizes times six lists gives 24 lists under one try. A failure in
                // one list skips every list after it.
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListAux)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME1)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME2)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME3)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME50)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListMEPgmPst)
                {
                    pmButton.State.ResetState();
                }
                // The same six lists for CrossBar20Button, in the same order: ListAux, ListME1 to
                // ListME3, ListME50, then ListMEPgmPst.
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListAux)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME1)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME2)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME3)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME50)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListMEPgmPst)
                {
                    pmButton.State.ResetState();
                }
                // CrossBar25Button's lists are reached only if both earlier crossbar sizes
                // finished without a throw.
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListAux)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME1)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME2)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME3)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME50)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListMEPgmPst)
                {
                    pmButton.State.ResetState();
                }
                // CrossBar35Button is the last size, and its ListMEPgmPst is the final list reset.
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListAux)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME1)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME2)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME3)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME50)
                {
                    pmButton.State.ResetState();
                }
                foreach (var pmButton in SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListMEPgmPst)
                {
                    pmButton.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSurfacePanelOffsetsState()
        {
            try
            {
                foreach (var offsets in SystemResources.Frame.SurfacePanelOffsets.SurfacePanelOffsetItems)
                {
                    // ArrayItem must be at least 4 by 4. Both loops run 0 to 3 inclusive, indexing
                    // [k, j], so each offsets entry resets 16 items.
                    for (int j = 0; j <= 3; j++)
                    {
                        for (int k = 0; k <= 3; k++)
                        {
                            // k is the inner loop, so items go [0,0], [1,0], [2,0], [3,0], then
                            // [0,1] and onward, ending at [3,3]. A null item throws and ends the
                            // walk for every remaining offsets entry.
                            offsets.ArrayItem[k, j].State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMPartitionStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var part in edpm.Partitions)
                    {
                        part.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEngSetupState()
        {
            try
            {
                // A single EngSetups object, not a collection; a null one throws and is only
                // logged.
                SystemResources.Frame.EngSetups.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    // Each EDPM's own state only; the channels, partitions and paths under it have
                    // separate Reset methods.
                    edpm.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetChannelStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var channel in edpm.Channel)
                    {
                        // Every channel of every EDPM. The DPM paths under each channel are reset
                        // by the ReseteDPM methods further down.
                        channel.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMatchDefsStates()
        {
            try
            {
                foreach (var matchDef in SystemResources.Frame.MatchDefs)
                {
                    // MatchDefs only. The engineering set MatchDefsEng is a separate collection,
                    // reset by ResetMatchDefsEngStates.
                    matchDef.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSetDefsStates()
        {
            try
            {
                foreach (var setDef in SystemResources.Frame.SetDefs)
                {
                    // SetDefs only; SetDefsEng has its own method below.
                    setDef.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMatchDefsEngStates()
        {
            try
            {
                foreach (var matchDef in SystemResources.Frame.MatchDefsEng)
                {
                    matchDef.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSetDefsEngStates()
        {
            try
            {
                foreach (var setDef in SystemResources.Frame.SetDefsEng)
                {
                    setDef.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        public void ResetBckgdGenStates()
        {
            try
            {
                foreach (var bckgd in SystemResources.Frame.BckgdGen)
                {
                    // Resets the generators themselves. Their colour and wash paths are handled by
                    // ResetBkgdPathState, and their MattesColor and MattesGen entries by the two
                    // ResetMatteBckgdGen methods.
                    bckgd.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetComplexWipeGeneratorStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var cwg in me.ComplexWipeGenerators)
                    {
                        // Generators only; the Wipe under each generator is reset by
                        // ResetComplexWipeStates.
                        cwg.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEnchiladaStates()
        {
            try
            {
                // Reaches the keyer wipes through every keyer of every ME; keyers with an empty
                // EnchiladaKeyerWipe contribute nothing.
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        foreach (var enchiladaKeyerWipe in keyer.EnchiladaKeyerWipe)
                        {
                            enchiladaKeyerWipe.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMComplexWipeGeneratorStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var cwg in edpm.ComplexWipeGenerators)
                    {
                        // EDPM counterpart of ResetComplexWipeGeneratorStates, walking each EDPM's
                        // ComplexWipeGenerators.
                        cwg.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetComplexWipeStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var cwg in me.ComplexWipeGenerators)
                    {
                        // Resets the wipe under each generator. ResetComplexWipeGeneratorStates
                        // resets the generators themselves.
                        cwg.Wipe.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetComplexWipePartitionStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var part in me.CWPartition)
                    {
                        // The CWPartition entries of each ME; ResetEDPMComplexWipePartitionStates
                        // walks the same member on each EDPM.
                        part.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMComplexWipePartitionStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var part in edpm.CWPartition)
                    {
                        part.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMaskPartitionStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        foreach (var part in keyer.MPartition)
                        {
                            // The MPartition entries under each ME keyer;
                            // ResetEDPMMaskPartitionStates walks the same member on EDPM channels.
                            part.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMMaskPartitionStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    // The loop variable is named keyer, but it walks the EDPM channels.
                    foreach (var keyer in edpm.Channel)
                    {
                        foreach (var part in keyer.MPartition)
                        {
                            part.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMatteWipeGenPartitionStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var part in me.PriSecPartition)
                    {
                        // Three nested collections: PriSecPartition, its WipePartition entries,
                        // then their WipeGen entries. Only the WipeGen entries are reset.
                        foreach (var part1 in part.WipePartition)
                        {
                            foreach (var matt in part1.WipeGen)
                            {
                                matt.State.ResetState();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMatteColorPartitionStates()
        {
            try
            {
                // Four nested levels are walked, but only the innermost colour partitions are
                // reset.
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var part in me.PriSecClrPartition)
                    {
                        foreach (var part1 in part.TransClrPartition)
                        {
                            foreach (var part2 in part1.GenPartition)
                            {
                                foreach (var part3 in part2.ColorPartition)
                                {
                                    part3.State.ResetState();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetPriSecClrPartitionStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var part in me.PriSecTransWipe)
                    {
                        // Walks PriSecTransWipe under each ME and resets the WipePartition entries
                        // beneath it; the PriSecTransWipe entries themselves are left alone.
                        foreach (var part1 in part.WipePartition)
                        {
                            part1.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        // NOTE: Matte Color Partitions are in the Keyer Path
        public void ResetMatteBaseWashPartitionStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        foreach (var matteColorPartition in keyer.MatteColorPartition)
                        {
                            // Only the BaseWashPartition level under each keyer's matte colour
                            // partitions is reset. The colour partitions themselves are handled by
                            // ResetKeyerMatteColorPartitionStates.
                            foreach (var baseWashPartition in matteColorPartition.BaseWashPartition)
                            {
                                baseWashPartition.State.ResetState();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetKeyerMatteColorPartitionStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        foreach (var matteColorPartition in keyer.MatteColorPartition)
                        {
                            matteColorPartition.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMattePartitionStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        foreach (var part in keyer.MattePartition)
                        {
                            // The MattePartition entries of each ME keyer; the EDPM channel
                            // version follows.
                            part.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMMattePartitionStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var keyer in edpm.Channel)
                    {
                        // As in ResetEDPMMaskPartitionStates, the variable keyer holds each EDPM
                        // channel.
                        foreach (var part in keyer.MattePartition)
                        {
                            part.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMMatteBaseWashPartitionStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var keyer in edpm.Channel)
                    {
                        foreach (var matteColorPartition in keyer.MatteColorPartition)
                        {
                            foreach (var baseWashPartition in matteColorPartition.BaseWashPartition)
                            {
                                // EDPM counterpart of ResetMatteBaseWashPartitionStates, walking
                                // channels instead of keyers.
                                baseWashPartition.State.ResetState();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMatteWashGenPartitionStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        foreach (var part in keyer.WashGenPartition)
                        {
                            part.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMMatteWashGenPartitionStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var keyer in edpm.Channel)
                    {
                        foreach (var part in keyer.WashGenPartition)
                        {
                            part.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMatteBckgdGenMattesColorStates()
        {
            try
            {
                foreach (var mt in SystemResources.Frame.BckgdGen)
                {
                    foreach (var matt in mt.MattesColor)
                    {
                        // The MattesColor entries of every background generator; the generator
                        // states are reset by ResetBckgdGenStates.
                        matt.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMatteBckgdGenMattesGenStates()
        {
            try
            {
                foreach (var mt in SystemResources.Frame.BckgdGen)
                {
                    foreach (var matt in mt.MattesGen)
                    {
                        // MattesGen entries, a separate collection from the MattesColor entries
                        // reset by the method above.
                        matt.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetPGMOutputStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    // Outputs exist both on the ME and on each of its partitions, and both sets
                    // are reset.
                    foreach (var pgm in me.PGMOutputs)
                    {
                        pgm.State.ResetState();
                    }

                    foreach (var part in me.Partitions)
                    {
                        foreach (var pgm in part.PGMOutputs)
                        {
                            pgm.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMPGMOutputStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var part in edpm.Partitions)
                    {
                        // Only the outputs under each EDPM partition are reset here; there is no
                        // EDPM-level PGMOutputs step.
                        foreach (var pgm in part.PGMOutputs)
                        {
                            pgm.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetiDPMTransformStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        // Covers every keyer's DPM transform paths; the partition loop below
                        // covers the global transforms of the same ME.
                        keyer.DPM.Source.Axis.Path.PathControls.State.ResetState();
                        // Per keyer: six Source paths, six Target paths, then nine more, for 21
                        // resets in all. With four keyers, an ME gets 84 resets before its
                        // partitions.
                        keyer.DPM.Source.Locate.Path.PathControls.State.ResetState();
                        keyer.DPM.Source.Rotate.Path.PathControls.State.ResetState();
                        keyer.DPM.Source.Spin.PathSX.PathControls.State.ResetState();
                        keyer.DPM.Source.Spin.PathSY.PathControls.State.ResetState();
                        keyer.DPM.Source.Spin.PathSZ.PathControls.State.ResetState();

                        keyer.DPM.Target.Axis.Path.PathControls.State.ResetState();
                        keyer.DPM.Target.Locate.Path.PathControls.State.ResetState();
                        keyer.DPM.Target.Rotate.Path.PathControls.State.ResetState();
                        keyer.DPM.Target.Spin.PathTX.PathControls.State.ResetState();
                        keyer.DPM.Target.Spin.PathTY.PathControls.State.ResetState();
                        keyer.DPM.Target.Spin.PathTZ.PathControls.State.ResetState();

                        keyer.DPM.Aspect.Path.PathControls.State.ResetState();
                        keyer.DPM.Perspective.Path.PathControls.State.ResetState();
                        keyer.DPM.PostLocate.Path.PathControls.State.ResetState();
                        // Skew.PathX, PathY and PathZ and the SkewPath member below are distinct
                        // members, and each is reset.
                        keyer.DPM.Skew.PathX.PathControls.State.ResetState();
                        keyer.DPM.Skew.PathY.PathControls.State.ResetState();
                        keyer.DPM.Skew.PathZ.PathControls.State.ResetState();
                        keyer.DPM.CropPath.Path.PathControls.State.ResetState();
                        keyer.DPM.CornerPath.Path.PathControls.State.ResetState();
                        keyer.DPM.SkewPath.Path.PathControls.State.ResetState();
                    }

                    foreach (var part in me.Partitions)
                    {
                        // Fifteen resets per ME partition: three global paths, then six
                        // GlobalSource and six GlobalTarget paths.
                        part.GlobalAspect.Path.PathControls.State.ResetState();
                        part.GlobalPerspective.Path.PathControls.State.ResetState();
                        part.GlobalPostLocate.Path.PathControls.State.ResetState();

                        part.GlobalSource.Axis.Path.PathControls.State.ResetState();
                        part.GlobalSource.Locate.Path.PathControls.State.ResetState();
                        part.GlobalSource.Rotate.Path.PathControls.State.ResetState();
                        part.GlobalSource.Spin.PathSX.PathControls.State.ResetState();
                        part.GlobalSource.Spin.PathSY.PathControls.State.ResetState();
                        part.GlobalSource.Spin.PathSZ.PathControls.State.ResetState();

                        part.GlobalTarget.Axis.Path.PathControls.State.ResetState();
                        part.GlobalTarget.Locate.Path.PathControls.State.ResetState();
                        part.GlobalTarget.Rotate.Path.PathControls.State.ResetState();
                        part.GlobalTarget.Spin.PathTX.PathControls.State.ResetState();
                        part.GlobalTarget.Spin.PathTY.PathControls.State.ResetState();
                        part.GlobalTarget.Spin.PathTZ.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetiDPMBorderlineState()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        // Glow first, then shadow. A null GlowPath also skips the shadow reset and
                        // every later keyer.
                        keyer.DPM.GlowPath.Path.PathControls.State.ResetState();
                        keyer.DPM.ShadowPath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetiDPMFilmLookStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        // BlurPath only; the other DPM effect paths have their own Reset methods.
                        keyer.DPM.BlurPath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetiDPMKurlStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        keyer.DPM.KurlPath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetiDPMSplitsMirrorsStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        keyer.DPM.SplitMirrorsPath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetiDPMDefocusStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        keyer.DPM.DefocusPath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetiDPMLightingStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        // Each light has four control groups under each of FlareColor, Light and
                        // LightColor, plus its path. The shared shadow colour is reset once per
                        // keyer after all its lights.
                        foreach (var light in keyer.DPM.Lighting.Lights)
                        {
                            light.FlareColor.FlareColorControls.State.ResetState();
                            light.FlareColor.LightColorControls.State.ResetState();
                            light.FlareColor.LightControls.State.ResetState();
                            light.FlareColor.ShadowColorControls.State.ResetState();

                            light.Light.FlareColorControls.State.ResetState();
                            light.Light.LightColorControls.State.ResetState();
                            light.Light.LightControls.State.ResetState();
                            light.Light.ShadowColorControls.State.ResetState();

                            light.LightColor.FlareColorControls.State.ResetState();
                            light.LightColor.LightColorControls.State.ResetState();
                            light.LightColor.LightControls.State.ResetState();
                            light.LightColor.ShadowColorControls.State.ResetState();

                            light.Path.PathControls.State.ResetState();
                        }
                        // After all the lights come four shared shadow-colour resets. With two
                        // lights, a keyer gets 2 × 13 + 4 = 30 resets.
                        keyer.DPM.Lighting.ShadowColor.ShadowColor.FlareColorControls.State.ResetState();
                        keyer.DPM.Lighting.ShadowColor.ShadowColor.LightColorControls.State.ResetState();
                        keyer.DPM.Lighting.ShadowColor.ShadowColor.LightControls.State.ResetState();
                        keyer.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetiDPMRecursiveStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var keyer in me.Keyers)
                    {
                        keyer.DPM.RecursivePath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMTransformStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var chan in edpm.Channel)
                    {
                        // The same 21 resets as ResetiDPMTransformStates, applied to each EDPM
                        // channel's DPM instead of each ME keyer's.
                        chan.DPM.Source.Axis.Path.PathControls.State.ResetState();
                        chan.DPM.Source.Locate.Path.PathControls.State.ResetState();
                        chan.DPM.Source.Rotate.Path.PathControls.State.ResetState();
                        chan.DPM.Source.Spin.PathSX.PathControls.State.ResetState();
                        chan.DPM.Source.Spin.PathSY.PathControls.State.ResetState();
                        chan.DPM.Source.Spin.PathSZ.PathControls.State.ResetState();

                        chan.DPM.Target.Axis.Path.PathControls.State.ResetState();
                        chan.DPM.Target.Locate.Path.PathControls.State.ResetState();
                        chan.DPM.Target.Rotate.Path.PathControls.State.ResetState();
                        chan.DPM.Target.Spin.PathTX.PathControls.State.ResetState();
                        chan.DPM.Target.Spin.PathTY.PathControls.State.ResetState();
                        chan.DPM.Target.Spin.PathTZ.PathControls.State.ResetState();

                        chan.DPM.Aspect.Path.PathControls.State.ResetState();
                        chan.DPM.Perspective.Path.PathControls.State.ResetState();
                        chan.DPM.PostLocate.Path.PathControls.State.ResetState();
                        chan.DPM.Skew.PathX.PathControls.State.ResetState();
                        chan.DPM.Skew.PathY.PathControls.State.ResetState();
                        chan.DPM.Skew.PathZ.PathControls.State.ResetState();
                        chan.DPM.CropPath.Path.PathControls.State.ResetState();
                        chan.DPM.CornerPath.Path.PathControls.State.ResetState();
                        chan.DPM.SkewPath.Path.PathControls.State.ResetState();
                    }

                    foreach (var part in edpm.Partitions)
                    {
                        // The same fifteen global resets per EDPM partition as for ME partitions.
                        part.GlobalAspect.Path.PathControls.State.ResetState();
                        part.GlobalPerspective.Path.PathControls.State.ResetState();
                        part.GlobalPostLocate.Path.PathControls.State.ResetState();

                        part.GlobalSource.Axis.Path.PathControls.State.ResetState();
                        part.GlobalSource.Locate.Path.PathControls.State.ResetState();
                        part.GlobalSource.Rotate.Path.PathControls.State.ResetState();
                        part.GlobalSource.Spin.PathSX.PathControls.State.ResetState();
                        part.GlobalSource.Spin.PathSY.PathControls.State.ResetState();
                        part.GlobalSource.Spin.PathSZ.PathControls.State.ResetState();

                        part.GlobalTarget.Axis.Path.PathControls.State.ResetState();
                        part.GlobalTarget.Locate.Path.PathControls.State.ResetState();
                        part.GlobalTarget.Rotate.Path.PathControls.State.ResetState();
                        part.GlobalTarget.Spin.PathTX.PathControls.State.ResetState();
                        part.GlobalTarget.Spin.PathTY.PathControls.State.ResetState();
                        part.GlobalTarget.Spin.PathTZ.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMBorderlineState()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var chan in edpm.Channel)
                    {
                        // EDPM channel version of ResetiDPMBorderlineState: glow, then shadow.
                        chan.DPM.GlowPath.Path.PathControls.State.ResetState();
                        chan.DPM.ShadowPath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMFilmLookStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var chan in edpm.Channel)
                    {
                        chan.DPM.BlurPath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMKurlStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var chan in edpm.Channel)
                    {
                        chan.DPM.KurlPath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMSplitsMirrorsStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var chan in edpm.Channel)
                    {
                        // Channel-level SplitMirrorsPath. The SplitMirrorsPath under each EDPM
                        // TEPath is reset by ReseteDPMTEPathState.
                        chan.DPM.SplitMirrorsPath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMDefocusStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var chan in edpm.Channel)
                    {
                        chan.DPM.DefocusPath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMLightingStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var chan in edpm.Channel)
                    {
                        foreach (var light in chan.DPM.Lighting.Lights)
                        {
                            light.FlareColor.FlareColorControls.State.ResetState();
                            light.FlareColor.LightColorControls.State.ResetState();
                            light.FlareColor.LightControls.State.ResetState();
                            light.FlareColor.ShadowColorControls.State.ResetState();

                            light.Light.FlareColorControls.State.ResetState();
                            light.Light.LightColorControls.State.ResetState();
                            light.Light.LightControls.State.ResetState();
                            light.Light.ShadowColorControls.State.ResetState();

                            light.LightColor.FlareColorControls.State.ResetState();
                            light.LightColor.LightColorControls.State.ResetState();
                            light.LightColor.LightControls.State.ResetState();
                            light.LightColor.ShadowColorControls.State.ResetState();

                            light.Path.PathControls.State.ResetState();
                        }
                        // Four shared shadow-colour resets per channel, after its lights, as in
                        // the ME keyer version.
                        chan.DPM.Lighting.ShadowColor.ShadowColor.FlareColorControls.State.ResetState();
                        chan.DPM.Lighting.ShadowColor.ShadowColor.LightColorControls.State.ResetState();
                        chan.DPM.Lighting.ShadowColor.ShadowColor.LightControls.State.ResetState();
                        chan.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMRecursiveStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var chan in edpm.Channel)
                    {
                        chan.DPM.RecursivePath.Path.PathControls.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetPartitionTransitionWipeStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var part in me.Partitions)
                    {
                        foreach (var transPart in part.PartitionTransitionWipes)
                        {
                            // PartitionTransitionWipes under each ME partition.
                            // ResetMEPartitionTransWipeStates covers the ME-level
                            // PartitionTransWipe collection.
                            transPart.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMEPartitionTransWipeStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var part in me.PartitionTransWipe)
                    {
                        part.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMPartitionTransitionWipeStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var part in edpm.Partitions)
                    {
                        foreach (var transPart in part.PartitionTransitionWipes)
                        {
                            transPart.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetAuxSourceStates()
        {
            try
            {
                foreach (var aux in SystemResources.Frame.AuxBus.Sources)
                {
                    // The Sources of the single AuxBus object; a null AuxBus throws and is only
                    // logged.
                    aux.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetAuxBusVVKStates()
        {
            try
            {
                // Count is read again on every pass.
                for (int i = 0; i < SystemResources.Frame.AuxBus.AuxBusesVVK.Count; i++)
                {
                    // The Count check before each pass means an empty AuxBusesVVK resets nothing.
                    // A null AuxBus or AuxBusesVVK throws on the first Count read and is only
                    // logged.
                    SystemResources.Frame.AuxBus.AuxBusesVVK[i].State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetKeyerPartitionStates()
        {
            try
            {
                // The flags are read from MMS_Window_Model for every ME and keyer. The ME check
                // returns from the whole method instead of skipping one ME. With EnableBMESub off,
                // once an ME above the DID limit is reached, no ME listed after it is reset
                // either, even one below the limit. The outcome therefore depends on the order of
                // Frame.ME.
                foreach (var mEs in SystemResources.Frame.ME)
                {
                    // remove the rest of MEs
                    if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)mEs.DID > 0x2000004)
                        return;

                    // Counts keyers already handled. The check runs before the increment, so with
                    // Enable8KeyerSub off, keyers at positions 0 to 5 are reset and the loop
                    // breaks at the seventh. A list of eight keyers resets six of them.
                    byte keyerNum = 0;
                    // keyerNum is declared inside the ME loop, so the limit of six restarts for
                    // each ME.
                    foreach (var keyers in mEs.Keyers)
                    {
                        if ( !MMS_Window_Model.GetInstance().Enable8KeyerSub && keyerNum > 5 )
                        {
                            // break leaves only this ME's keyer loop, so the next ME is still
                            // visited. The ME check above, by contrast, leaves the whole method.
                            break;
                        }
                        keyerNum++;

                        foreach (var part in keyers.Partition)
                        {
                            part.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMChannelPartitionStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var channels in edpm.Channel)
                    {
                        foreach (var part in channels.Partition)
                        {
                            part.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSurfaceState()
        {
            try
            {
                SystemResources.Frame.Surface.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMachineControlDeviceState()
        {
            try
            {
                foreach (var mcd in SystemResources.Frame.MachineControlDev)
                {
                    mcd.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSystemConfigState()
        {
            try
            {
                // SystemConfig only; SystemConfigSuite2, 3 and 4 have their own methods and are
                // not reset here.
                SystemResources.Frame.SystemConfig.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCameraC2IPState()
        {
            try
            {
                SystemResources.Frame.CameraC2IP.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetRouterSuitePrefState()
        {
            try
            {
                foreach (var rs in SystemResources.Frame.RtrSuitePrefSuite)
                {
                    rs.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetRouterSourceState()
        {
            try
            {
                foreach (var rs in SystemResources.Frame.RtrSource)
                {
                    rs.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetRouterSuiteState()
        {
            try
            {
                // RtrSuite is one object; RtrSuitePrefSuite and RtrSource above are collections
                // with their own methods.
                SystemResources.Frame.RtrSuite.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetDveDeviceState()
        {
            try
            {
                foreach (var dd in SystemResources.Frame.DveDeviceTypes)
                {
                    dd.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSystemSwitcherState()
        {
            try
            {
                SystemResources.Frame.SystemSwitcher.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSurfaceCtlPointState()
        {
            try
            {
                // The single SurfaceCtlPoint; the SurfaceCtlPoints collection is reset by
                // ResetSuiteSurfaceCtlPointsState.
                SystemResources.Frame.SurfaceCtlPoint.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMVsState()
        {
            try
            {
                // The four multiviewers are fixed members. A failure on one skips the ones after
                // it.
                SystemResources.Frame.MultiViewer1.State.ResetState();
                SystemResources.Frame.MultiViewer2.State.ResetState();
                SystemResources.Frame.MultiViewer3.State.ResetState();
                SystemResources.Frame.MultiViewer4.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSuiteSurfaceCtlPointsState()
        {
            try
            {
                foreach (var point in SystemResources.Frame.SurfaceCtlPoints)
                {
                    point.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetFileIOState()
        {
            try
            {
                SystemResources.Frame.FileIO.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetRemAuxMapButtonState()
        {
            try
            {
                // The RemAuxMapButton object itself. Its AuxBusPanelMaps, their ButtonMaps and
                // their ShiftLevels each have a separate method.
                SystemResources.Frame.RemAuxMapButton.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetAuxBusPanelMapsState()
        {
            try
            {
                foreach (var rmps in SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps)
                {
                    rmps.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetButtonMapsState()
        {
            try
            {
                // Walks AuxBusPanelMaps again, this time resetting their ButtonMaps rather than
                // the maps themselves.
                foreach (var rmps in SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps)
                {
                    foreach (var bmps in rmps.ButtonMaps)
                    {
                        bmps.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetShiftLevelState()
        {
            try
            {
                foreach (var rmps in SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps)
                {
                    foreach (var bmps in rmps.ButtonMaps)
                    {
                        foreach (var sls in bmps.ShiftLevels)
                        {
                            // Three levels deep. Only the ShiftLevels entries are reset, not the
                            // panel maps or button maps they sit under.
                            sls.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSystemConfigSuite2State()
        {
            try
            {
                SystemResources.Frame.SystemConfigSuite2.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSystemConfigSuite3State()
        {
            try
            {
                SystemResources.Frame.SystemConfigSuite3.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSystemConfigSuite4State()
        {
            try
            {
                SystemResources.Frame.SystemConfigSuite4.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSystemNodeState()
        {
            try
            {
                foreach (var sn in SystemResources.Frame.SystemNodes)
                {
                    sn.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetAuxBusPanelState()
        {
            try
            {
                foreach (var rmps in SystemResources.Frame.AuxBusPanels)
                {
                    rmps.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetAuxBusDelegationsState()
        {
            try
            {
                foreach (var rmps in SystemResources.Frame.AuxBusPanels)
                {
                    foreach (var auxbuss in rmps.AuxBusDelegations)
                    {
                        // The AuxBusDelegations under each AuxBusPanels entry. The delegations
                        // under LocalAuxBusDelegButtonMap are reset by
                        // ResetLocalAuxBusDelegationState.
                        auxbuss.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetExternalIFState()
        {
            try
            {
                foreach (var ext in SystemResources.Frame.ExternalIFs)
                {
                    ext.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetRouterState()
        {
            try
            {
                // Router is a single object; RouterTypes below is a collection.
                SystemResources.Frame.Router.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetRouterTypeState()
        {
            try
            {
                foreach (var rt in SystemResources.Frame.RouterTypes)
                {
                    rt.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetExternalDeviceState()
        {
            try
            {
                foreach (var extDev in SystemResources.Frame.ExternalDevices)
                {
                    // Extra is optional; a device without it only resets its own state.
                    if (extDev.Extra != null)
                    {
                        // When Extra is present, its ExternalDeviceAcquiredDeviceInfo must be
                        // present too. A null one throws and ends the loop for the remaining
                        // devices.
                        extDev.Extra.ExternalDeviceAcquiredDeviceInfo.State.ResetState();
                        extDev.Extra.State.ResetState();
                    }
                    //call reset front most, any expect the childs to get the new updates OK.
                    extDev.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetImageStoreDeviceState()
        {
            try
            {
                foreach (var imageStoreDevice in SystemResources.Frame.ImageStoreDevices)
                {
                    // Every image store device must have Extra. A null one throws, and the catch
                    // ends the loop for the devices after it.
                    imageStoreDevice.Extra.ExternalDeviceAcquiredDeviceInfo.State.ResetState();
                    // Same order as for external devices: the acquired info, then Extra, then the
                    // device itself.
                    imageStoreDevice.Extra.State.ResetState();
                    imageStoreDevice.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCueDeviceState()
        {
            try
            {
                CueDevice cueDevice = SystemResources.Frame.CueDevices;
                // Frame.CueDevices holds one CueDevice here, not a collection; a null one throws
                // and is only logged.
                cueDevice.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCueState()
        {
            try
            {
                // Reaches the cues through CueDevices; a null CueDevices throws and is only
                // logged.
                Cues cues = SystemResources.Frame.CueDevices.Extra;
                cues.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetPBus2DeviceConfigState()
        {
            try
            {
                foreach (var deviceCfg in SystemResources.Frame.PBus2DeviceConfigs)
                {
                    // PBus2DeviceConfigs and PBus2PortParams are separate collections with their
                    // own methods. PBus2DeviceProfiles, PBus2Triggers and PBus2Devices are reset
                    // further down.
                    deviceCfg.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetPBus2PortParamsState()
        {
            try
            {
                foreach (var portParam in SystemResources.Frame.PBus2PortParams)
                {
                    portParam.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEditorState()
        {
            try
            {
                foreach (var e in SystemResources.Frame.Editors)
                {
                    // The Editors collection of the frame; ExtDeviceEditor is reset by
                    // ResetExternalDeviceEditorState.
                    e.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetTallyState()
        {
            try
            {
                Tally tally = SystemResources.Frame.Tally;
                tally.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetRemoteAuxPanelState()
        {
            try
            {
                RemoteAuxPanel rap = SystemResources.Frame.RemoteAuxPanel;
                rap.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetGPIOutputState()
        {
            try
            {
                foreach (var o in SystemResources.Frame.GPIOutputs)
                {
                    // GPIOutputs only. GPIOutSysConfigs, GPIOutPhysicalManager and GPIOutEnables
                    // each have their own method.
                    o.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEthernetTallyStates()
        {
            try
            {
                foreach (var et in SystemResources.Frame.EthernetTally)
                {
                    et.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetTSLUMDTallyStates()
        {
            try
            {
                // TSLUMDTally is one object, unlike the EthernetTally collection above.
                SystemResources.Frame.TSLUMDTally.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetGPIOutSysConfigState()
        {
            try
            {
                foreach (var sc in SystemResources.Frame.GPIOutSysConfigs)
                {
                    sc.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetGPIOutPhysicalManagerState()
        {
            try
            {
                SystemResources.Frame.GPIOutPhysicalManager.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetTallyCalcState()
        {
            try
            {
                foreach (var calc in SystemResources.Frame.TallyCalculator)
                {
                    // The TallyCalculator entries themselves; their TallyType entries are reset by
                    // ResetTallyTypeState.
                    calc.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetTallyTypeState()
        {
            try
            {
                // Walks TallyCalculator again, resetting only each calculator's TallyType entries.
                foreach (var calc in SystemResources.Frame.TallyCalculator)
                {
                    foreach (var type in calc.TallyType)
                    {
                        type.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetTallyRelayColorState()
        {
            try
            {
                foreach (var calc in SystemResources.Frame.TallyCameraColor)
                {
                    foreach (var color in calc.Calc)
                    {
                        // Each TallyCameraColor entry holds a Calc collection, and it is the Calc
                        // entries that are reset.
                        color.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetTallyMVColorState()
        {
            try
            {
                foreach (var color in SystemResources.Frame.TallyMVColor)
                {
                    foreach (var calc in color.Calc)
                    {
                        // Same two-level walk over TallyMVColor; here the outer variable is color
                        // and the inner one calc.
                        calc.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetTallyRelayBlkState()
        {
            try
            {
                foreach (var relayBlk in SystemResources.Frame.TallyRelayBlks)
                {
                    // The relay blocks themselves; their RelayInstance entries are reset in the
                    // next method.
                    relayBlk.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetTallyRelayInstanceState()
        {
            try
            {
                foreach (var relayBlk in SystemResources.Frame.TallyRelayBlks)
                {
                    foreach (var relay in relayBlk.RelayInstance)
                    {
                        relay.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetAuxBusMappingPerSuiteState()
        {
            try
            {
                foreach (var entry in SystemResources.Frame.AuxMappingPerSuite)
                {
                    foreach (var map in entry)
                    {
                        // AuxMappingPerSuite is a collection of collections. Every inner map is
                        // reset, one suite at a time.
                        map.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetAuxVVKsState()
        {
            try
            {
                foreach (var vk in SystemResources.Frame.AuxVVKs)
                {
                    vk.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetOutputMappingState()
        {
            try
            {
                //NOTE: we have list only, but we keep code scalability view.
                foreach (var map in SystemResources.Frame.OutputMapping)
                {
                    map.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetImageStoreRestoreState()
        {
            try
            {
                // Two separate objects: enable first, then save-load. A failure on the first skips
                // the second.
                SystemResources.Frame.ImageStoreAutoReStoreEnable.State.ResetState();
                SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSystemResourceMgrState()
        {
            try
            {
                // SystemResourceMgr and SysResourceMgr are distinct Frame members, each with its
                // own Reset method.
                SystemResources.Frame.SystemResourceMgr.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMEPartitionPrimariesStates()
        {
            try
            {
                foreach (var t in SystemResources.Frame.MEPartitionPrimaries)
                {
                    // MEPartitionPrimaries and MEPartitionSecondaries are separate Frame
                    // collections, each with its own method.
                    t.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMEPartitionSecondariesStates()
        {
            try
            {
                foreach (var t in SystemResources.Frame.MEPartitionSecondaries)
                {
                    t.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSwitchedPreviewStates()
        {
            try
            {
                SystemResources.Frame.SwPvw.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMacroState()
        {
            try
            {
                foreach (var mac in SystemResources.Frame.Macros)
                {
                    mac.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMacroManagerState()
        {
            try
            {
                // The single MacroManager; the Macros collection has its own method above.
                SystemResources.Frame.MacroManager.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetGPIInSysConfigsState()
        {
            try
            {
                foreach (var gic in SystemResources.Frame.GPIInSysConfigs)
                {
                    gic.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsAuxState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.AuxVVK)
                {
                    // The explicit EMemHolder loop type casts each entry, so an entry of another
                    // type throws InvalidCastException and the rest of the list is skipped. Every
                    // EmemPrefs method below works the same way.
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsBkgGenState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.BkgGen)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsDVEState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.DVE)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsGPIOutputState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.GPIOutput)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsMachineState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.Machine)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsMacroManagerState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.MacroManager)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsMatchDefState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.MatchDef)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsMEState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.ME)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsPBusState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.PBus)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsRouterSuiteState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.RouterSuite)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsSetDefState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.SetDef)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsStillStoreOutputState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.StillStoreOutput)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsCueState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.Cue)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsEDPMExtState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.EDPMExtLevelProxy)
                {
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        
        public void ResetEmemPrefsBusLinkState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.BusLink)
                {
                    // BusLink preference holders only; the MultipleBusLink members are reset by
                    // ResetMultipleBusLinkStates.
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEmemPrefsCameraSourceState()
        {
            try
            {
                foreach (EMemHolder eMemHolder in SystemResources.Frame.EmemPrefs.CameraSource)
                {
                    // Preference holders only; the EmemSource of each camera list item is reset by
                    // ResetCameraSourcesState.
                    eMemHolder.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSurfaceMEBusesState()
        {
            try
            {
                foreach (var bus in SystemResources.Frame.SurfaceMEBuses)
                {
                    // The SurfaceMEBuses entries themselves; their Bus entries are reset by
                    // ResetSurfaceMEBusesBusState.
                    bus.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSurfaceMEBusesBusState()
        {
            try
            {
                foreach (var bus in SystemResources.Frame.SurfaceMEBuses)
                {
                    // The Bus entries of each SurfaceMEBuses entry; the outer entries are reset by
                    // the method above.
                    foreach (var mebus in bus.Bus)
                    {
                        mebus.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSurfaceAuxPanelState()
        {
            try
            {
                SystemResources.Frame.SurfaceAux.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetLocalAuxBusDelegationState()
        {
            try
            {
                foreach (var del in SystemResources.Frame.LocalAuxBusDelegButtonMap)
                {
                    foreach (var delg in del.AuxBusDelegations)
                    {
                        delg.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
            
        public void ResetPBus2DeviceProfilesState()
        {
            try
            {
                foreach (var pbus2 in SystemResources.Frame.PBus2DeviceProfiles)
                {
                    pbus2.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetPBus2TriggersState()
        {
            try
            {
                foreach (var trigg in SystemResources.Frame.PBus2Triggers)
                {
                    trigg.State.ResetState();
                    // Each trigger is reset before its trigger points.
                    foreach (var point in trigg.TriggerPoints)
                    {
                        point.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetPBus2DevicesState()
        {
            try
            {
                foreach (var dev in SystemResources.Frame.PBus2Devices)
                {
                    dev.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetGPIOutputEnableState()
        {
            try
            {
                foreach (var gen in SystemResources.Frame.GPIOutEnables)
                {
                    gen.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetImageStoreOutputState()
        {
            // Unlike most Reset methods here, there is no catch, so a failure propagates to the
            // caller.
            foreach (Devices.ImageStore.ImageStoreOutput imageStoreOutput in SystemResources.Frame.ImageStore.ImageStoreOutputList)
            {
                // Every entry must be an ImageStoreOutput because of the explicit loop type;
                // another type throws InvalidCastException to the caller.
                imageStoreOutput.State.ResetState();
            }
        }

        public void ResetImageStoreInputState()
        {
            // No catch here: a failure propagates to the caller.
            foreach (Devices.ImageStore.ImageStoreInput imageStoreInput in SystemResources.Frame.ImageStore.ImageStoreInputList)
            {
                imageStoreInput.State.ResetState();
            }
        }

        public void ResetImageStoreInputBusState()
        {
            // Each of the three bus lists may be null and is then skipped. A null ImageStore
            // throws to the caller, since this method has no catch.
            if (SystemResources.Frame.ImageStore.ImageStoreInputBusList != null)
            {
                // Within each list, every entry must be an ImageStoreInputBus because of the
                // explicit loop type. A mismatched or null entry throws straight to the caller.
                if (SystemResources.Frame.ImageStore.ImageStoreInputBusList.FillBusList != null)
                    foreach (Devices.ImageStore.ImageStoreInputBus imageStoreInputBus in SystemResources.Frame.ImageStore.ImageStoreInputBusList.FillBusList)
                        imageStoreInputBus.State.ResetState();

                if (SystemResources.Frame.ImageStore.ImageStoreInputBusList.CutBusList != null)
                    foreach (Devices.ImageStore.ImageStoreInputBus imageStoreInputBus in SystemResources.Frame.ImageStore.ImageStoreInputBusList.CutBusList)
                        imageStoreInputBus.State.ResetState();

                if (SystemResources.Frame.ImageStore.ImageStoreInputBusList.SecondVideoBusList != null)
                    foreach (Devices.ImageStore.ImageStoreInputBus imageStoreInputBus in SystemResources.Frame.ImageStore.ImageStoreInputBusList.SecondVideoBusList)
                        imageStoreInputBus.State.ResetState();
            }
        }

        public void ResetAudioGroupAllChannelStates()
        {
            try
            {
                // The shared all-channel group is reset first, then each output's own audio group.
                SystemResources.Frame.ImageStore.AudioGroupAllChannel.State.ResetState();
                foreach (var audioFrame in SystemResources.Frame.ImageStore.ImageStoreOutputList)
                {
                    // Each output must have an AudioGroup. A null one throws, and the outputs
                    // after it are skipped.
                    audioFrame.AudioGroup.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetStillStoreState()
        {
            try
            {
                StillStore ss = SystemResources.Frame.StillStore;
                ss.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetStillStoreInputState()
        {
            try
            {
                foreach (var ssi in SystemResources.Frame.StillStoreInputs)
                {
                    ssi.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetStillStoreOutputState()
        {
            try
            {
                foreach (var sso in SystemResources.Frame.StillStoreOutputs)
                {
                    sso.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetStillStoreInputBusState()
        {
            try
            {
                foreach (var bus in SystemResources.Frame.StillStoreInputBuss)
                {
                    // StillStoreInputBuss entries; the image store's input buses are reset by
                    // ResetImageStoreInputBusState instead.
                    bus.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetChannelPairState()
        {
            try
            {
                foreach (var chanPair in SystemResources.Frame.ChannelPairs)
                {
                    chanPair.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetStillStoreInputPairState()
        {
            try
            {
                foreach (var ssiPair in SystemResources.Frame.StillStoreInputPairs)
                {
                    // StillStoreInputPairs is separate from ChannelPairs above and has its own
                    // method.
                    ssiPair.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMasterEMemLevelState()
        {
            try
            {
                // The Frame-level master level; the EDPM master level is reset by
                // ResetEDPMMasterEMemLevelState.
                MasterEMemLevel masterEMemLevel = SystemResources.Frame.MasterEMEMLevel;
                masterEMemLevel.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEMemLevelsState()
        {
            try
            {
                foreach (var emem in SystemResources.Frame.EMemLevels)
                {
                    // EMemLevels only; Levels is a separate member, reset by ResetEMemLevelState.
                    emem.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEDPMMasterEMemLevelState()
        {
            try
            {
                // Only the first EDPM's master level is reset. With no EDPM the index throws and
                // the failure is only logged.
                MasterEMemLevel masterEMemLevel = SystemResources.Frame.EDPM[0].MasterEMEMLevel;
                masterEMemLevel.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEMemLevelState()
        {
            try
            {
                foreach (var emem in SystemResources.Frame.Levels)
                {
                    // Levels, not EMemLevels; ResetEMemLevelsState handles the other collection.
                    emem.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEdpmEMemLevelState()
        {
            try
            {
                foreach (var emem in SystemResources.Frame.EdpmLevels)
                {
                    // Both the level and its enable flag are reset for every EDPM level.
                    emem.State.ResetState();
                    // Every EDPM level must have a LevelEnable. A null one throws after that
                    // level's own reset, and later levels are skipped.
                    emem.LevelEnable.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetUserTransStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var part in me.Partitions)
                    {
                        foreach (var t in part.UserTransitions)
                        {
                            // UserTransitions under each ME partition; EDPM partitions are not
                            // walked here.
                            t.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetKacheBackState()
        {
            try
            {
                foreach (var kb in SystemResources.Frame.KacheBacks)
                {
                    kb.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSysState()
        {
            try
            {
                SystemResources.Frame.Sys.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSystemFileOpsManagerState()
        {
            try
            {
                SystemResources.Frame.SystemFileOpsMgr_Global.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSysResourceMgrState()
        {
            try
            {
                SystemResources.Frame.SysResourceMgr.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSubLevelState()
        {
            try
            {
                //force clean up on issue list, reset entire level if changing level again.
                SystemResources.Frame.SubLevelParam.Unsubscribe();
                // Like the line above, these release the sub-level parameters instead of calling
                // ResetState.
                SystemResources.Frame.SubLevelEnableParam.Unsubscribe();
                // All three calls share one try, so a failure in any of them skips the calls after
                // it.
                SystemResources.Frame.SubLevelDefineParam.Unsubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSurfacePanelGlobalButtonState()
        {
            try
            {
                SurfacePanelGlobalButtons spgb = SystemResources.Frame.SurfacePanelGlobalButtons;
                // The List of the single SurfacePanelGlobalButtons object; a null List throws and
                // is only logged.
                foreach (var sp in spgb.List)
                {
                    sp.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetSurfacePanelStripeMEBusState()
        {
            // No catch here: a failure propagates to the caller.
            foreach (var stripesMEBus in SystemResources.Frame.SurfacePanelStripeMEBusses.List)
            {
                stripesMEBus.State.ResetState();
            }
        }

        public void ResetEdpmSublevelsStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var chan in edpm.Channel)
                    {
                        // Three sublevel objects per channel; their enable counterparts are reset
                        // by ResetEdpmSublevelsEnableStates.
                        chan.KeySublevels.State.ResetState();
                        chan.KeyerWipeSublevels.State.ResetState();
                        chan.TranEngSublevels.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetEdpmSublevelsEnableStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var chan in edpm.Channel)
                    {
                        chan.KeySublevelsEnable.State.ResetState();
                        chan.KeyerWipeSublevelsEnable.State.ResetState();
                        chan.TranEngSublevelsEnable.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCopySwapBusesState()
        {
            try
            {
                CopySwapBus cs = SystemResources.Frame.CopySwapBus;
                // Each CopySwap method resets one Frame object and does not call any of the
                // others.
                cs.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCopySwapKeyerState()
        {
            try
            {
                CopySwapKeyer cs = SystemResources.Frame.CopySwapKeyer;
                cs.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCopySwapMEState()
        {
            try
            {
                CopySwapME cs = SystemResources.Frame.CopySwapME;
                cs.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCopySwapWipeState()
        {
            try
            {
                CopySwapMatte cs = SystemResources.Frame.CopySwapWipe;
                cs.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCopySwapMatteState()
        {
            try
            {
                CopySwapMatte cs = SystemResources.Frame.CopySwapMatte;
                cs.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCopySwapSourceState()
        {
            try
            {
                CopySwapSource cs = SystemResources.Frame.CopySwapSource;
                cs.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetMultipleBusLinkStates()
        {
            try
            {
                // Slave busses first, then the aux link names, then the link itself.
                foreach (var slave in SystemResources.Frame.MultipleBusLink.SlaveBusses)
                {
                    slave.State.ResetState();
                }

                foreach (var auxLink in SystemResources.Frame.MultipleBusLink.AuxBusLinkName)
                {
                    auxLink.State.ResetState();
                }

                SystemResources.Frame.MultipleBusLink.BusLink.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCopySwapTimelineState()
        {
            try
            {
                CopySwapTimeline cs = SystemResources.Frame.CopySwapTimeline;
                cs.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCameraConfigEMEMState()
        {
            try
            {
                SystemResources.Frame.CamConfigEmem.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetCameraSourcesState()
        {
            try
            {
                var sourceList = SystemResources.Frame.ListCollection.CameraSourceList;
                // The lock is held while ItemList is walked, and the using block releases it even
                // when a reset throws. Every item must be a CamSrcItem; any other type throws
                // inside the lock.
                using (sourceList.DataLock.AcquireLock())
                {
                    foreach (ListCameraSource.CamSrcItem item in sourceList.ItemList)
                    {
                        // Only the EmemSource under each item is reset, not the item itself.
                        item.EmemSource.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetAuxBusClipStoreSelectState()
        {
            try
            {
                foreach (var aux2Dim in SystemResources.Frame.AuxClipStoreChannel)
                {
                    // Three levels: outer entries, the AuxBusClipStoreChannel arrays inside them,
                    // then the channels.
                    foreach (AuxBusClipStoreChannel[] aux1Dim in aux2Dim)
                    {
                        foreach (var aux in aux1Dim)
                        {
                            aux.State.ResetState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetKeyChainState()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    // KeyChains is a collection per ME, unlike BkdChains in the next method.
                    foreach (var keyChain in me.KeyChains)
                    {
                        keyChain.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetBkdChainState()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    // BkdChains is one object per ME, not a collection, so each ME gets exactly
                    // one reset here.
                    me.BkdChains.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetiDPMCornerPinStates()
        {
            try
            {
                foreach (var me in SystemResources.Frame.ME)
                {
                    foreach (var key in me.Keyers)
                    {
                        key.DPM.CornerPin.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ReseteDPMCornerPinStates()
        {
            try
            {
                foreach (var edpm in SystemResources.Frame.EDPM)
                {
                    foreach (var chan in edpm.Channel)
                    {
                        // EDPM channel counterpart of ResetiDPMCornerPinStates.
                        chan.DPM.CornerPin.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetExtDevSrcMachinesState()
        {
            try
            {
                foreach (var extdevsrc in SystemResources.Frame.ExtDevSrcMachines)
                {
                    extdevsrc.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetExternalDeviceEditorState()
        {
            try
            {
                SystemResources.Frame.ExtDeviceEditor.Status.State.ResetState();
                // Status first, then PeripheralSetupEditorIfOn. A failure on Status skips the
                // second.
                SystemResources.Frame.ExtDeviceEditor.PeripheralSetupEditorIfOn.State.ResetState();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetExternalDeviceSrcMapState()
        {
            try
            {
                foreach (var extDevSrcMap in SystemResources.Frame.ExtDeviceSourceMaps.List)
                {
                    // The List member of ExtDeviceSourceMaps; a null List throws and is only
                    // logged.
                    extDevSrcMap.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ResetiDPMBorderState()
        {
            // No catch here: a failure propagates to the caller. The border and its border path
            // are both reset.
            foreach (var me in SystemResources.Frame.ME)
            {
                foreach (var keyer in me.Keyers)
                {
                    keyer.DPM.OutsideBorder.State.ResetState();
                    // The border's state is reset before its BorderPath. A null BorderPath throws
                    // to the caller after the border itself has been reset.
                    keyer.DPM.OutsideBorder.BorderPath.State.ResetState();
                }
            }
        }

        public void ReseteDPMBorderState()
        {
            // No catch here: a failure propagates to the caller.
            foreach (var edpm in SystemResources.Frame.EDPM)
            {
                foreach (var chan in edpm.Channel)
                {
                    // EDPM channel counterpart of ResetiDPMBorderState. Like it, any failure
                    // propagates to the caller.
                    chan.DPM.OutsideBorder.State.ResetState();
                    chan.DPM.OutsideBorder.BorderPath.State.ResetState();
                }
            }
        }

        public void ResetAltExternalDevices()
        {
            // No catch here: a failure propagates to the caller.
            foreach (var extDevs in SystemResources.Frame.AltExternalDevices)
            {
                extDevs.State.ResetState();
            }
        }

        public virtual void CleanUpResources()
        {
            // Foreground cleanup runs before background cleanup. Both hooks get null sender and
            // args, so overrides must not rely on them. Hook exceptions are rethrown and reach the
            // caller.
            ForegroundCleanup(null, null);
            // Skipped when ForegroundCleanup throws, since the exception leaves this method first.
            BackgroundCleanup();
        }

        public virtual void Resubscribe()
        {
            try
            {
                if (this.PageModel != null)
                {
                    // The theme is copied before the loads so they see the current setting. It is
                    // skipped while PageModel is not yet set.
                    this.PageModel.IsDarkTheme = MMS_Window_Model.GetInstance().IsDarkTheme;
                }
                // A throw here skips BackgroundLoad; the catch below logs it and rethrows.
                ForegroundLoad(null, null);
                // Runs only when ForegroundLoad has returned normally.
                BackgroundLoad();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Unlike most methods here, load failures are rethrown after logging, so the
                // caller sees them.
                throw;
            }
        }

        /// <summary>
        /// The base hooks do nothing. Resubscribe and CleanUpResources call the overrides, and
        /// overrides need not call base.
        /// </summary>
        public virtual void BackgroundLoad()
        {
            // The try has an empty body, so the base version always returns normally and never
            // reaches its rethrow.
            try
            {
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Has the EventHandler signature, so an override could also be attached to an event.
        /// Resubscribe passes null for both arguments.
        /// </summary>
        public virtual void ForegroundLoad(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Called second by CleanUpResources, after ForegroundCleanup has returned.
        /// </summary>
        public virtual void BackgroundCleanup()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        public virtual void ForegroundCleanup(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method helper generating dynamic UI. SubDelegation path in order to identify what menu being pressed from SubMenu.
        /// </summary>
        /// <param name="subdelegation"></param>
        public virtual void SelectSubDelegation(SubDelegation subdelegation)
        {
        }

        /// <summary>
        /// This method helper the corresponding UI element for the sub menu in order to highlight.
        /// </summary>
        /// <param name="menuID"></param>
        public virtual void SelectDropTabMenu(string menuID)
        {

        }

        /// <summary>
        /// Helper to get named UI element within a ContentPresenter
        /// </summary>
        /// <param name="contentpresenter">The contentprestener element that will have the Content Template attached to it</param>
        /// <param name="name">The name of the element within the Content Template. Use Template.FindName</param>
        /// <returns></returns>
        protected UIElement GetDataTemplateControlHelper(ContentPresenter contentpresenter, string name)
        {
            // Returns null when the presenter is null or when the lookup fails for any reason.
            // That includes a missing template, a named element that is not a UIElement, or a
            // template not yet applied to the presenter. Failures are logged.
            UIElement element = null;
            try
            {
                if (contentpresenter != null)
                {
                    // A presenter without a ContentTemplate gives null here. FindName then throws
                    // NullReferenceException, which the catch turns into a null result.
                    DataTemplate template = contentpresenter.ContentTemplate;
                    element = (UIElement)template.FindName(name, contentpresenter);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return element;
        }

        /// <summary>
        /// This method is part of the IKnobContol interface. Only Page inheriting code calls
        /// this method. All registration for knob triggers belongs in the base code.
        /// </summary>
        /// <param name="knob"></param>
        public virtual void OnKnobHwTrigger(IKnobControl knob)
        {
            try
            {
                // The ?. makes a missing PageModel and a missing KnobControls array take the same
                // early return. Nothing is thrown to the caller in either case.
                if (this.PageModel?.KnobControls == null)
                {
                    // Only a debug-level entry is written, and the knob is dropped. knob.Index is
                    // left as it arrived, since the remap below has not run yet.
                    LogManager.LogDebug("OnKnobHwTrigger called with missing PageModel. Continuing...");
                    return;
                }

                if (knob == null)
                {
                    // With both PageModel and knob missing, only the PageModel message is written,
                    // because that check comes first.
                    LogManager.LogDebug("OnKnobHwTrigger called with missing knob value. Continuing...");
                    return;
                }
                
                // Joystick axes arrive as indexes 0, 1 and 2 and are remapped through
                // JoyableXIndex, JoyableYIndex and JoyableZIndex. These default to 0, 1 and 2 and
                // follow JoyableControl. The remap writes knob.Index on the caller's object, so
                // the caller sees the page-specific index afterwards. For example, with
                // JoyableXIndex 4, an X-axis move arrives as 0, leaves as 4 and drives
                // KnobControls[4]. Joystick indexes above 2 pass through unchanged.
                if (knob.IsSourceJoystick)
                {
                    if (knob.Index == 0)
                        knob.Index = JoyableXIndex;
                    else if (knob.Index == 1)
                        knob.Index = JoyableYIndex;
                    else if (knob.Index == 2) 
                        knob.Index = JoyableZIndex;
                }

                // Read after the remap, so the bounds and null checks below apply to the
                // page-specific index, not the raw axis number.
                var knobIndex = knob.Index;
                // We need to check the knobControl at knobIndex
                if (knobIndex < 0 || knobIndex >= PageModel.KnobControls.Length)
                {
                    // For example, knob.Index 7 with five KnobControls is logged at debug level
                    // and dropped. The message shows the index after any joystick remap.
                    LogManager.LogDebug("MMS_Master.Pages.PageBase::OnKnobHwTrigger() - knob.Index = " + knob.Index + ", PageModel.KnobControls.Length = " + PageModel.KnobControls.Length);
                    return;
                }
                else if (PageModel.KnobControls[knobIndex] == null)
                {
                    // A null slot inside the array is also only logged; the array length is
                    // included for context.
                    LogManager.LogDebug("MMS_Master.Pages.PageBase::OnKnobHwTrigger() - this.PageModel.KnobControls[knobIndex] = null; knob.Index = " + knob.Index + ", PageModel.KnobControls.Length = " + PageModel.KnobControls.Length);
                    return;
                }
                // IsEnabled: The knob is actually usable
                // IsVisible: The knob is visisble on the screen.
                // IsNoShowJoyable: JoyablePage should show all joysticks with -1
                else if (PageModel.KnobControls[knobIndex].IsEnabled && PageModel.KnobControls[knobIndex].IsVisible || knob.IsSourceJoystick && PageModel.KnobControls[knobIndex].IsNoShowJoyable)
                {
                    // In the condition above, && binds tighter than ||. A control is driven when
                    // it is both enabled and visible, or when the input is a joystick and the
                    // control is marked IsNoShowJoyable, even if it is hidden or disabled.
                    // Joystick input leaves MasterKnobControl alone. Knob input first makes the
                    // control master, so later shuttle ring steps and panel knob turns go to the
                    // same control.
                    if (knob.IsSourceJoystick)
                        PageModel.KnobControls[knobIndex].IncKnobValueByHardware(knob);
                    else // Knobs act with character Shortcuts, which aren't Slider-aware subscribers yet
                    {
                        PageModel.MasterKnobControl = PageModel.KnobControls[knobIndex];
                        PageModel.MasterKnobControl.IncKnobValueByHardware(knob);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The base ignores Z clicks. IsJoyZClickable starts false from the constructor.
        /// </summary>
        public virtual void OnJoyZClick(IKnobControl knob)
        {

        }

        public void OnPanelKnobTrigger(int knobIndex, int value)
        {
            // knobIndex must be below KnobControls.Length. There is no upper-bound check and no
            // catch, so a larger index, or a null KnobControls array, throws to the caller. A
            // negative index or a missing PageModel is ignored.
            if (knobIndex >= 0 && PageModel != null)
            {
                // For example, knobIndex 2 with a non-null, enabled KnobControls[2] makes that
                // control master and passes value unchanged, so a value of -3 becomes one
                // IncreaseKnobValue(-3) call.
                if ((this.PageModel.KnobControls[knobIndex]) != null)
                {
                    // Unlike OnKnobHwTrigger, visibility is not checked here, so an enabled
                    // control that is hidden still responds.
                    if (this.PageModel.KnobControls[knobIndex].IsEnabled)
                    {
                        // Like the knob path in OnKnobHwTrigger, the turned control becomes the
                        // master before its value changes.
                        PageModel.MasterKnobControl = this.PageModel.KnobControls[knobIndex];
                        PageModel.MasterKnobControl.IncreaseKnobValue(value);
                    }
                }
            }
        }


        /// <summary>
        /// The fontSize applies only to the message text. The return value is the Windows Forms
        /// result stored by the click handler.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowLoadWarningMessage(int fontSize, string msg)
        {
            // If the lookup yields no node, InnerText throws to the caller, since this method has
            // no catch.
            string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Warning").InnerText;
            // The title comes from the localization document; only OK and Cancel are offered.
            Dialog_Box customDlg = new Dialog_Box(title, msg, MessageBoxButton.OKCancel);
            customDlg.MMS_Icon = DialogBoxIcon.Warning;
            // Owned by the main window and kept topmost, so the modal dialog stays above the
            // application.
            customDlg.Owner = Application.Current.MainWindow;
            customDlg.Topmost = true;
            // The message box keeps this fixed size whatever fontSize is passed.
            customDlg.messageTextBox.Width = 300;
            customDlg.messageTextBox.Height = 90;
            customDlg.messageTextBox.FontSize = fontSize;
            customDlg.messageTextBox.TextAlignment = TextAlignment.Left;
            // Attached before ShowDialog, because ShowDialog does not return until the dialog
            // closes.
            customDlg.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(OnDialogBoxButtonClicked);
            // ShowDialog blocks until OnDialogBoxButtonClicked closes the dialog. The result is
            // read from Tag, which only that handler fills from the button's result.
            customDlg.ShowDialog();
            // Tag must hold a value that unboxes to DialogResult. If the dialog closes without the
            // handler running, Tag is still null and this cast throws.
            return (System.Windows.Forms.DialogResult)customDlg.Tag;
        }

        private void OnDialogBoxButtonClicked(object sender, DialogBoxEventArgs e)
        {
            // A sender that is not a Dialog_Box is ignored: no result is stored and nothing is
            // closed.
            var dialog = sender as Dialog_Box;
            if (dialog != null)
            {
                // Stored before Close, so the result is in place by the time ShowDialog returns in
                // ShowLoadWarningMessage.
                dialog.Tag = e.Result;
                // Detached before Close, so the dialog no longer references the page. Removing a
                // newly built delegate works because delegates compare by target and method.
                dialog.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(OnDialogBoxButtonClicked);
                dialog.Close();
            }
        }

        private void OnSystemModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Also checked here, because SubscribeToSystemModel invokes this handler directly as
            // well as through the event.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Check that the System model is loaded
                var model = sender as DeviceProperty;

                // sender is expected to be a DeviceProperty. A null Property means the model is
                // not known yet, and nothing is queued.
                if(model.Property != null)
                {
                    // Convert the device data to the system model
                    var systemModel = (SharedEnums.E_SystemModel)Enum.ToObject(typeof(SharedEnums.E_SystemModel), model.Property);
                    // Enum.ToObject accepts any integral value, including one with no named
                    // member, so an unknown model number still yields an E_SystemModel value. The
                    // update is queued to UIUpdater's message queue instead of being applied to
                    // the page here.
                    UIUpdateMessage msg = _uiPageBaseUpdateMessageFactory.CreateUpdateSystemModelMessage(this, systemModel);
                    UIUpdater.Instance.MessageQueue.Add(msg);

                    HandlerSystemModelUIEvent();
                }
            }
        }

        private void HandlerSystemModelUIEvent()
        {

        }

        /// <summary>
        /// Provides public RX or TX view for logical source. Override to provide specific panel behavior
        /// </summary>
        /// <param name="menuId"></param>
        public virtual void ModifyPage(string menuId)
        {
        }

    }
}
