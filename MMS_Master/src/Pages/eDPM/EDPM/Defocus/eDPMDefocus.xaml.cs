/*
 * Runs the WPF page for the defocus settings of the eDPM channels. A tab manager's current tab
 * supplies the list of assigned bus models. Four knobs, a shared numeric keypad and routed
 * commands write values to every model in that list, either through CPLHelper or through each
 * model's path-control setter. Going the other way, the page listens for PropertyChanged on the
 * defocus, path-control and effect properties of every channel of SystemResources.Frame.EDPM[0],
 * and on the current tab's selection manager, and turns each change into a message queued on
 * UIUpdater. Subscribe and Unsubscribe, like Resubscribe and CleanUpResources, must attach and
 * detach the same handlers so none are doubled or left behind.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using MMS_Master.CustomControls;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.UIUpdate;
using LogNut;
using System.Collections.Generic;
using Devices;
using Devices.CplParameters;


namespace MMS_Master.Pages.eDPM.EDPM.Defocus
{
	/// <summary>
	/// Interaction logic for eDPMDefocus.xaml
	/// </summary>
	public partial class eDPMDefocus : PageBase
	{
		#region Commands

		/// <summary>
		/// Routed commands owned by this page type; the matching OnExecute handlers below cast
		/// e.Parameter to the model each command carries.
		/// </summary>
		public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(eDPMDefocus));
		public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(eDPMDefocus));
		public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(eDPMDefocus));
		public static RoutedCommand FrChkBox = new RoutedCommand("FrChkBox", typeof(eDPMDefocus));
		public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(eDPMDefocus));

		#endregion

		#region Members

		/// <summary>
		/// The one keypad dialog reused for every knob; its Tag holds the DeviceProperty of the
		/// knob that opened it, which the Enter and Trim handlers read back for the PID.
		/// </summary>
		SWR_Num_Input keypad;
		eDPMDefocusUIUpdateMessageFactory uiUpdateMessageFactory               = new eDPMDefocusUIUpdateMessageFactory();
        eDPMDefocus_ViewModel             viewModel;
		/// <summary>
		/// Knob that last opened the keypad; the Trim and StopUpdateTextInput handlers attach and
		/// detach OnKeypadTextInputUpdated on it, so it must be set before the keypad raises those
		/// events.
		/// </summary>
		MMS_Knob_Control                  currentKeypadKnob;
		/// <summary>
		/// Holds the tab contents hosted in MEResourcesGrid; its currentTab's selection manager is
		/// the source of SelectedItems and the master key, and those reads do not check currentTab
		/// for null.
		/// </summary>
		DPMTabManager<IMEResourceContent, eDPMTabViewModel>   pouTabContentManager;
		
		#endregion
		
		#region Constructor

        /// <summary>
        /// Order matters: the view model is the DataContext before InitializeComponent builds the
        /// XAML, and InitializeContentManager and the knob assignments need MEResourcesGrid,
        /// PouTabControl and Knob1–Knob4, which exist only after InitializeComponent.
        /// </summary>
        public eDPMDefocus()
		{
            viewModel = new eDPMDefocus_ViewModel();
            DataContext = viewModel;
			
			InitializeComponent();
			
			InitializeContentManager();
			
			Subscribe();
			
			// PageModel returns the same viewModel field, so these fill the view model's knob
			// slots 0–3 with the four XAML knobs.
			PageModel.KnobControls[0] = Knob1;
			PageModel.KnobControls[1] = Knob2;
			PageModel.KnobControls[2] = Knob3;
			PageModel.KnobControls[3] = Knob4;
			
			keypad            = new SWR_Num_Input();
			keypad.Type       = "eDPM";
			// Keypad handlers are attached once for the life of the page; CleanUpResources does
			// not detach them.
			keypad.Enter      += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
			keypad.Cancel     += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            keypad.Trim       += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
            keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
			
			keypad.Owner = Application.Current.MainWindow;
		}
        
        /// <summary>
        /// Registers an eDPM_Channel content under DPMContent.IDPMKeyer, then calls the tab handler
        /// directly with null event args (the handler never reads them) so the tab already selected
        /// in PouTabControl gets its selection-manager hooks and is shown.
        /// </summary>
        public void InitializeContentManager()
        {
        	this.pouTabContentManager = new DPMTabManager<IMEResourceContent, eDPMTabViewModel>(MEResourcesGrid.Children);
        	
        	this.pouTabContentManager.Add(DPMContent.IDPMKeyer, new eDPM_Channel());
			OnTabSelectionChanged(PouTabControl, null);
        }
        
        #endregion
        
		#region APIs
		
		#region Subscriptions
        
        /// <summary>
        /// Does not touch the tab's selection-manager hooks; Resubscribe adds those through
        /// TabChangedHelper before calling this.
        /// </summary>
        void Subscribe()
        {
        	ViewModel.Resubscribe();
        	
        	SubscribeToSystemModel();
	        SubscribeToDefocusProperties();
        }
		
        /// <summary>
        /// Mirror of Subscribe; each subscription added there needs its removal here.
        /// </summary>
        void Unsubscribe()
        {
        	ViewModel.CleanUp();
        	
        	UnsubscribeToSystemModel();
	        UnsubscribeToDefocusProperties();
        }
        
        /// <summary>
        /// For each channel: VideoMode goes to the mode handler; amount, aspect and NAM ratio to
        /// the param handler; NAM hue, sat and bright to the matte-param handler; NAMMatteEnable to
        /// the checkbox handler; the five path controls to the path-control handler; and the on/off
        /// state of the other effects to the assigned-list refresh. Each property must implement
        /// INotifyPropertyChanged, or the cast yields null and the += throws.
        /// </summary>
        void SubscribeToDefocusProperties()
		{
			foreach(eDPMChannel eDPMChannel in SystemResources.Frame.EDPM[0].Channel)
			{
				(eDPMChannel.DPM.Defocus.VideoMode as INotifyPropertyChanged).PropertyChanged  += OnDefocusModePropertyChanged;
	            (eDPMChannel.DPM.Defocus.VideoAmount as INotifyPropertyChanged).PropertyChanged += OnDefocusParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.VideoAspect as INotifyPropertyChanged).PropertyChanged += OnDefocusParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.NAMRatio as INotifyPropertyChanged).PropertyChanged    += OnDefocusParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.NAMHue as INotifyPropertyChanged).PropertyChanged      += OnNAMMatteParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.NAMSat as INotifyPropertyChanged).PropertyChanged      += OnNAMMatteParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.NAMBright as INotifyPropertyChanged).PropertyChanged   += OnNAMMatteParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.NAMMatteEnable as INotifyPropertyChanged).PropertyChanged  += OnNAMMattePropertyChanged;
	            
	            (eDPMChannel.DPM.DefocusPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged       += OnPathControlPropertyChanged;
				(eDPMChannel.DPM.DefocusPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged += OnPathControlPropertyChanged;
				(eDPMChannel.DPM.DefocusPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged    += OnPathControlPropertyChanged;
				(eDPMChannel.DPM.DefocusPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged        += OnPathControlPropertyChanged;
				(eDPMChannel.DPM.DefocusPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged        += OnPathControlPropertyChanged;
				
				(eDPMChannel.DPM.Freeze.State as INotifyPropertyChanged).PropertyChanged += OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.Glow.Mode as INotifyPropertyChanged).PropertyChanged += OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.Kurl.Mode as INotifyPropertyChanged).PropertyChanged += OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.Strobe.Enable as INotifyPropertyChanged).PropertyChanged += OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.DropShadow.Enable as INotifyPropertyChanged).PropertyChanged += OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.SplitsMirrors.Mode as INotifyPropertyChanged).PropertyChanged += OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.OutsideBorder.Mode as INotifyPropertyChanged).PropertyChanged += OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.OutputRecursive.Mode as INotifyPropertyChanged).PropertyChanged += OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged).PropertyChanged += OnEDPMEffectStateChanged;

				// Lights are enumerated at subscribe time; the same set must be present at
				// unsubscribe time for every light's handler to be removed.
				foreach (DPM.DPMLighting.DPMLight DpmLighting in eDPMChannel.DPM.Lighting.Lights)
				{
					(DpmLighting.Light.LightControls.LightType as INotifyPropertyChanged).PropertyChanged += OnEDPMEffectStateChanged;
				}

			}
		}
		
		/// <summary>
		/// Removes exactly the handler pairs added by SubscribeToDefocusProperties; adding a
		/// property to only one of the two lists leaves a handler that keeps this page referenced
		/// and firing after cleanup.
		/// </summary>
		void UnsubscribeToDefocusProperties()
		{
		foreach(eDPMChannel eDPMChannel in SystemResources.Frame.EDPM[0].Channel)
			{
				(eDPMChannel.DPM.Defocus.VideoMode as INotifyPropertyChanged).PropertyChanged -= OnDefocusModePropertyChanged;
	            (eDPMChannel.DPM.Defocus.VideoAmount as INotifyPropertyChanged).PropertyChanged -= OnDefocusParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.VideoAspect as INotifyPropertyChanged).PropertyChanged -= OnDefocusParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.NAMRatio as INotifyPropertyChanged).PropertyChanged    -= OnDefocusParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.NAMHue as INotifyPropertyChanged).PropertyChanged      -= OnNAMMatteParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.NAMSat as INotifyPropertyChanged).PropertyChanged      -= OnNAMMatteParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.NAMBright as INotifyPropertyChanged).PropertyChanged   -= OnNAMMatteParamPropertyChanged;
	            (eDPMChannel.DPM.Defocus.NAMMatteEnable as INotifyPropertyChanged).PropertyChanged  -= OnNAMMattePropertyChanged;
	            
	            (eDPMChannel.DPM.DefocusPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged       -= OnPathControlPropertyChanged;
				(eDPMChannel.DPM.DefocusPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged -= OnPathControlPropertyChanged;
				(eDPMChannel.DPM.DefocusPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged    -= OnPathControlPropertyChanged;
				(eDPMChannel.DPM.DefocusPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged        -= OnPathControlPropertyChanged;
				(eDPMChannel.DPM.DefocusPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged        -= OnPathControlPropertyChanged;

				(eDPMChannel.DPM.Freeze.State as INotifyPropertyChanged).PropertyChanged -= OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.Glow.Mode as INotifyPropertyChanged).PropertyChanged -= OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.Kurl.Mode as INotifyPropertyChanged).PropertyChanged -= OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.Strobe.Enable as INotifyPropertyChanged).PropertyChanged -= OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.DropShadow.Enable as INotifyPropertyChanged).PropertyChanged -= OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.SplitsMirrors.Mode as INotifyPropertyChanged).PropertyChanged -= OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.OutsideBorder.Mode as INotifyPropertyChanged).PropertyChanged -= OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.OutputRecursive.Mode as INotifyPropertyChanged).PropertyChanged -= OnEDPMEffectStateChanged;
				(eDPMChannel.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged).PropertyChanged -= OnEDPMEffectStateChanged;

				foreach (DPM.DPMLighting.DPMLight DpmLighting in eDPMChannel.DPM.Lighting.Lights)
				{
					(DpmLighting.Light.LightControls.LightType as INotifyPropertyChanged).PropertyChanged -= OnEDPMEffectStateChanged;
				}
			}
		}
		
		#endregion

		#region Overrides

		/// <summary>
		/// Release resources.
		/// </summary>
		public override void CleanUpResources()
		{
			// tab
			TabChangedHelper(this.pouTabContentManager.currentTab, null);
			
			// persistent tab selection index
			eDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
			
			// Runs after the current tab's selection-manager hooks are removed and the selected
			// tab index is stored on eDPMCommonModel.Instance, so the index is read while the tab
			// control still holds it.
			Unsubscribe();
			
			ReseteDPMDefocusStates();
			
			ResetChannelStates();
		}
		
		/// <summary>
		/// resubscribe to updaters or data associated with this page
		/// </summary>
		public override void Resubscribe()
		{
			// Passing null as the outgoing tab only attaches hooks to the current tab and queues
			// its master-key and assigned-list messages, undoing the detach done in
			// CleanUpResources.
			TabChangedHelper(null, this.pouTabContentManager.currentTab);
			Subscribe();
		}

		#endregion
		#region Private
        /// <summary>
        /// Moves the OnMasterKeyChanged and OnAssignedListChanged hooks from one tab's selection
        /// manager to another; a null argument skips that half. On attach it also queues messages
        /// with the new tab's master key and assigned list, so knobs and effect indicators match
        /// the tab at once instead of waiting for a change event.
        /// </summary>
        private void TabChangedHelper(eDPMTabViewModel current, eDPMTabViewModel changedTo)
        {
        	if (current != null)
        	{
                current.selectionManager.PropertyChanged -= OnMasterKeyChanged;
                current.selectionManager.AssignedListEvent -= OnAssignedListChanged;
        	}
        	
            if (changedTo != null)
            {
                changedTo.selectionManager.PropertyChanged += OnMasterKeyChanged;
                changedTo.selectionManager.AssignedListEvent += OnAssignedListChanged;

                // set knob to corresponding master key
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateMasterKeyMessage(this, changedTo.selectionManager.MasterKey));
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList));
            }
        }

		/// <summary>
		/// The sender must be a Selector; a null sender throws. The event args are unused, which
		/// allows the direct call with null from InitializeContentManager.
		/// </summary>
		private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			Selector        selector           = sender as Selector;
            eDPMTabViewModel selectedTabContent = selector.SelectedItem as eDPMTabViewModel;
            
            if (selectedTabContent != null)
            {
            	// Selection events that arrive before InitializeContentManager has created the
            	// manager are ignored.
            	if (pouTabContentManager != null)
                {
            		// currentTab is read as the outgoing tab before ShowAsynchronous is called for
            		// the new content.
            		TabChangedHelper(pouTabContentManager.currentTab, selectedTabContent);
	                pouTabContentManager.ShowAsynchronous(selectedTabContent);
                }
            }
		}
		#endregion
		#region Command Handlers

        /// <summary>
        /// Applies to every model in the current tab's assigned list; an empty list does nothing.
        /// </summary>
        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (var eDPMBusCommonModel in SelectedItems)
            {
                eDPMBusCommonModel.ClearAll();
            }
        }

        private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (var eDPMBusCommonModel in SelectedItems)
            {
                eDPMBusCommonModel.ClearXForm();
            }
        }
        
        /// <summary>
        /// The parameter must be an eDPMParamGroupBaseModel, or the next line throws. MasterParam
        /// decides routing in OnParamValueSet: with ParamType.Curve, knob and keypad values go to
        /// the path controls instead of CPLHelper.
        /// </summary>
        void OnExecuteParamGroupSelect(Object sender, ExecutedRoutedEventArgs e)
        {
        	eDPMParamGroupBaseModel paramGroup = e.Parameter as eDPMParamGroupBaseModel;

			ViewModel.MasterParam = paramGroup.Type;
		}
        
        /// <summary>
        /// The clicked model writes its own value into each assigned item; the parameter must be an
        /// eDPMBaseModel.
        /// </summary>
        void OnExecuteFrChkBoxCmd(Object sender, ExecutedRoutedEventArgs e)
        {
			eDPMBaseModel checkBox = e.Parameter as eDPMBaseModel;

			foreach (eDPMBusCommonModel select in SelectedItems)
			{
				checkBox.SetValue(select);
			}
        }

        /// <summary>
        /// The PID comes from PathControlPIDDic keyed by the feature type. PathHold toggles: a
        /// model with IsChecked true sends false. SLinear, Linear and Curve send the value mapped
        /// in PathTypeDic. Any other type leaves value null, and it is still passed on.
        /// </summary>
        void OnExecutePathControlSelect(Object sender, ExecutedRoutedEventArgs e)
        {
        	object value         = null;
			eDPMPathControlModel model = e.Parameter as eDPMPathControlModel;
			E_PID pid            = ViewModel.eDPMHelper.PathControlPIDDic[model.Type];

			switch (model.Type)
			{
				case iDPMFrFeature.PathHold:
					value = !model.IsChecked;
					break;

				case iDPMFrFeature.SLinear:
				case iDPMFrFeature.Linear:
				case iDPMFrFeature.Curve:
					value = ViewModel.eDPMHelper.PathTypeDic[model.Type];
					break;
			}
			SetPathControl(pid, value, null);
        }

		#endregion
		#region Knob Event Handlers

		/// <summary>
        /// Method is the handler for the Knob ValueSet. Called from Knob Column
        /// </summary>
        /// <param name="sender"> object Value (Enum value expected)</param>
        /// <param name="e"></param>
        protected void OnKnobValueSet(Object sender, Object Value)
        {
            MMS_Knob_Control KnobControl = null;
            // Any exception, including a sender that is not an MMS_Knob_Control, is logged and not
            // rethrown.
            try
            {
                KnobControl = (MMS_Knob_Control)sender;
                if (KnobControl.KnobProperty != null)
                {
                    IProperty prop = KnobControl.KnobProperty;
                    // A hardware knob writes with E_SET_HARDWARE, any other with E_SET_SOFTWARE;
                    // in Curve mode this set type is dropped because SetPathControl takes none.
                    E_Cpl2SetType type = (KnobControl.IsKnobHardware) ? E_Cpl2SetType.E_SET_HARDWARE : E_Cpl2SetType.E_SET_SOFTWARE;
                    OnParamValueSet(prop.PID, Value, type);

                }
                // The turned knob becomes master knob even when it has no KnobProperty and nothing
                // was written.
                if (PageModel.MasterKnobControl != KnobControl)
                    PageModel.MasterKnobControl = KnobControl;
            }
            catch (Exception ex)
            {
                LogManager.LogException("in iDPMOutputRecursive.OnKnobValueSet, kc=" + CsLib.StringLib.AsNonNullString(KnobControl), ex);
            }

        }
        #endregion

		#region Keypad Event Handlers

		/// <summary>
        /// Method is the Handler for Knob Show keypad.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            //open keypad if knob is active & keypadselectstate is active 
            currentKeypadKnob = sender as MMS_Knob_Control;

            MMS_Knob_Control knob = currentKeypadKnob;
            // Null when the knob's property is not a DeviceProperty; it is stored in keypad.Tag,
            // and the Enter and Trim handlers then dereference it for the PID.
            DeviceProperty deviceProperty = knob.KnobProperty as DeviceProperty;
            // The knob becomes master knob even if the keypad does not open below.
            PageModel.MasterKnobControl = knob;

            if (knob.KnobValue != null && knob.KeypadShowIsEnable)
            {
                keypad.Input = knob.KnobValue;
                keypad.HeaderMsg = knob.Title.ToString();
                keypad.Tag = deviceProperty;
                keypad.KnobMax = knob.KnobValueMax;
                keypad.KnobMin = knob.KnobValueMin;
                // While the modal keypad is open, knob value changes are mirrored into its text.
                // ShowDialog blocks until the dialog closes, so the removal on the next line runs
                // only after that.
                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                keypad.ShowDialog();
                currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
        }

        /// <summary>
        /// Method is the Handler for Keypad Trim.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnKeypadTrim(Object sender, Object Value)
        {
            // Tag still carries the DeviceProperty stored when the keypad was opened.
            keypad = (SWR_Num_Input)sender;
            DeviceProperty prop = keypad.Tag as DeviceProperty;
            // After OnStopUpdateTextInput has detached the mirror, a trim while IsUpdateStopAwhile
            // is set attaches it again so the keypad text follows the knob once more.
            if (keypad.IsUpdateStopAwhile)
            {
                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
            }
            // Values that IsDot accepts are not sent while trimming; only Enter acts on them, as a
            // reset to default.
            if (!MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(prop.PID, Value, prop.SetType);
            }
        }

        /// <summary>
        /// Method is the Handler for Keypad Enter.
        /// </summary>
        /// <param name="sender"> object Value (Enum value expected)</param>
        /// <param name="e"></param>
        private void OnKeypadEnter(Object sender, Object Value)
        {
        	keypad = (SWR_Num_Input)sender;
        	DeviceProperty prop = keypad.Tag as DeviceProperty;
        	// IsDot values go out with keypad.DataType, which makes OnParamValueSet call
        	// SetDefaultProperty instead of writing the value; every other value is written as a
        	// software set.
        	if (MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(prop.PID, Value, E_Cpl2SetType.E_SET_SOFTWARE, keypad.DataType);
            }
            else
            {
                OnParamValueSet(prop.PID, Value, E_Cpl2SetType.E_SET_SOFTWARE);
            }
            // Enter hides the keypad and clears the master knob; Cancel only clears the master
            // knob.
            keypad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }
        
        /// <summary>
        /// Method is the Handler Keypad Cancel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnKeypadCancel(Object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Method is the Handler Keypad TextInput Stopped 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnStopUpdateTextInput(Object sender, Object Value)
        {
            // Stops the keypad text from following the knob until a trim with IsUpdateStopAwhile
            // attaches it again.
            currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        /// <summary>
        /// Method is the Handler Keypad TextInput Updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnKeypadTextInputUpdated(Object sender, Object Value)
        {
            // Value must be non-null; its text replaces the keypad input.
            keypad.UpdateTextInput(Value.ToString());
        }

		#endregion
		#region Common Helpers

		/// <summary>
		/// Writes to every assigned item through its own SetPathControl with the view model's
		/// helper; the CPL set type plays no part here.
		/// </summary>
		void SetPathControl(E_PID pid, object value, Type dataType)
		{
			foreach (eDPMBusCommonModel select in SelectedItems)
			{
				select.SetPathControl(ViewModel.eDPMHelper, pid, value, dataType);
			}
		}

		/// <summary>
		/// With ParamType.Curve as master, everything goes to SetPathControl. Otherwise each
		/// assigned item gets SetProperty with the value and set type when dataType is null, or
		/// SetDefaultProperty with the value ignored when it is not. Example: a keypad Enter with a
		/// dot and three assigned items makes three SetDefaultProperty calls. An exception on the
		/// second item leaves the first written, skips the rest, and is logged with pid, value and
		/// dataType.
		/// </summary>
		private void OnParamValueSet(E_PID pid, Object value, E_Cpl2SetType type, Type dataType = null)
        {
        	try
        	{
        		if (this.ViewModel.MasterParam == ParamType.Curve)
        		{
        			SetPathControl(pid, value, dataType);
        		}
	            else
	            {
	                foreach(var select in SelectedItems)
	                {
	            		if (dataType == null)
	            		{
		                	CPLHelper.SetProperty(pid, select.DID, value, type);
	            		}
		            	else
		            	{
		            		CPLHelper.SetDefaultProperty(dataType, pid, select.DID);
		            	}
	                }
	            }
        	}
        	catch (Exception ex)
        	{
        		LogManager.LogException("pid="+pid+",value="+CsLib.StringLib.AsNonNullString(value)+",dataType="+CsLib.StringLib.AsNonNullString(dataType), ex);
        	}
        }
		#endregion
		#region OnPropertyChanged
		
		void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
		{
		    // Reads the key from the current tab rather than from the sender; the hook is only
		    // ever attached to the current tab's selection manager.
		    UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateMasterKeyMessage(this, pouTabContentManager.currentTab.selectionManager.MasterKey));
		}

        void OnAssignedListChanged(object sender, EventArgs e)
        {
        	UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        void OnDefocusModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A mode change refreshes both the defocus mode display and the effect indicators for
            // the assigned list.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateDefocusModeMessage(this));
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }
        
        void OnEDPMEffectStateChanged(object sender, PropertyChangedEventArgs e)
        {
        	// Any on/off change on any channel refreshes the assigned list's effect indicators,
        	// whether or not that channel is assigned.
        	UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        /// <summary>
        /// Like the handlers after it, ignores which channel or property raised the event and
        /// queues a message built from this page alone.
        /// </summary>
        void OnDefocusParamPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateDefocusParamMessage(this));
        }

        void OnNAMMatteParamPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateNAMMatteParamMessage(this));
        }

        void OnNAMMattePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateNAMMatteChkBoxMessage(this));
        }

		void OnPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreatePathControlMessage(this));
		}

		#endregion
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Page Model
		/// </summary>
        public override PageModelBase PageModel
        {
            protected set
            {
            	// Any PageModelBase that is not an eDPMDefocus_ViewModel throws
            	// InvalidCastException; PageModel and ViewModel share this one field.
            	viewModel = (eDPMDefocus_ViewModel)value;
            }
            get
            {
            	return viewModel;
            }
        }

		public eDPMDefocus_ViewModel ViewModel
        {
            get
            {
            	return viewModel;
            }
        }
        
        private List<eDPMBusCommonModel> SelectedItems
		{
			get
			{
				// Returns the current tab's assigned list with no null check, so calls made while
				// no tab is current throw.
				return this.pouTabContentManager.currentTab.selectionManager.AssignedList;
			}
		}
		#endregion
    }
}
